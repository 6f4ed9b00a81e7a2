/*
 * Drives the main menu by raycasting from the mouse each frame and passing a released click to
 * buttonFunctions. That method matches the hit collider either against the assigned button objects
 * or, for the settings panel controls, by collider name. Start sets up ads, keeps the screen
 * awake, hides settings and seeds first-launch preferences, while Update keeps the audio volume in
 * step with the stored choice.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {


	public AudioClip adio;

	public  GameObject playButton;
	public  GameObject  moreappsButton;
	public  GameObject  feedbackButton;
	RaycastHit hit;
	Ray myRay;
	public GameObject settings;
	void Awake()
	{
			} 

	void Start ()
	{
		AdNetwork.loadAdNetwork();
		AdMob.showInterstitial ();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		settings.SetActive(false);
		// These keys are written on every visit to the menu, so check and Vehicle restart at these
		// values each time.
		PlayerPrefs.SetInt("check",0);
				
		PlayerPrefs.SetInt("Vehicle",1);
	
		// Runs on first launch only. It turns sound on and unlocks level 1 once, and after that
		// the stored volume choice is kept.
		if(PlayerPrefs.GetInt ("start") != 1)
		{
			PlayerPrefs.SetInt ("volume", 1);
			PlayerPrefs.SetInt ("start", 1);
			PlayerPrefs.SetInt ("UnlockedLevel", 1);
		}
	}
	
	void Update ()
	{
		if(PlayerPrefs.GetInt ("volume")==0 )
		{
			GetComponent<AudioSource>().volume = 0f;
		}else if(PlayerPrefs.GetInt ("volume")==1)
		{
			GetComponent<AudioSource>().volume=1f;
		}

		myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if (Physics.Raycast (myRay, out hit) && Input.GetMouseButtonUp (0)) 
		{
			buttonFunctions(hit);
		}
	}
	
	void buttonFunctions(RaycastHit mhit)
	{
		if(mhit.collider.gameObject == playButton.gameObject)
		{
			AdMob.showInterstitial ();
			GetComponent<AudioSource>().PlayOneShot(adio);
			Application.LoadLevel("Level Selection");
		}
		
		
		if(mhit.collider.gameObject == moreappsButton.gameObject)
		{
			GetComponent<AudioSource>().PlayOneShot(adio);
		   	Application.OpenURL("https://play.google.com/store/apps/developer?id=DaldeRel");
		}
		
		if(mhit.collider.gameObject == feedbackButton.gameObject)
		{
			GetComponent<AudioSource>().PlayOneShot(adio);
			Application.Quit ();
		 }

		// Settings children are addressed by index: children 1 and 2 toggle with the volume choice
		// and children 3 and 4 with the control mode. Reordering the panel's children breaks these
		// toggles.
		if (mhit.collider.name == "stering") 
		{
				settings.transform.GetChild(3).gameObject.SetActive(false); 
				settings.transform.GetChild(4).gameObject.SetActive(true);
				PlayerPrefs.SetInt ("controlmode", 0);
		} else if (mhit.collider.name == "tilt") 
		{
				settings.transform.GetChild(4).gameObject.SetActive(false); 
				settings.transform.GetChild(3).gameObject.SetActive(true);
				PlayerPrefs.SetInt ("controlmode", 1);
		} else if (mhit.collider.name == "off") 
		{
				// Pressing off switches sound on (volume 1) and pressing on switches it off, so
				// each name is the state being left.
				settings.transform.GetChild(1).gameObject.SetActive(false); 
				settings.transform.GetChild(2).gameObject.SetActive(true);
				PlayerPrefs.SetInt ("volume", 1);
		} else if (mhit.collider.name == "on") 
		{
				settings.transform.GetChild(1).gameObject.SetActive(true); 
				settings.transform.GetChild(2).gameObject.SetActive(false);
				PlayerPrefs.SetInt ("volume", 0);
		} else if (mhit.collider.name == "Transparent") 
		{
			settings.SetActive(false); 
		} else if (mhit.collider.name == "settingsbtn") 
		{
			settings.SetActive(true); 
		}
		
		
	}
}
