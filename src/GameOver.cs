/*
 * Runs the end-of-round screen. Start reads the GameOver result string stored before this scene
 * loads, plays the matching clip, shows the crash, time-up or level-complete panel, advances the
 * unlocked level and adds the round's earnings to stored totals. Update then follows the stored
 * volume choice and passes a released click on a collider to buttonFunctions. That method reloads,
 * advances or leaves the level, or slides the rate-us dialog away.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
	public AudioClip adio;
	public  GameObject crash;
	public  GameObject timeUp;
	public  GameObject levelComplete;
	public  GameObject  buttons;
	public  GameObject restartButton;
	public  GameObject  mainMenuButton;
	public  GameObject  nextButton;
	public  GameObject loading;
	public  GameObject earningTxt;
	public  GameObject totalEarningTxt;
	public  GameObject coinTxt;
	public  GameObject levelTxt;
	
	public  GameObject dialog;
	public  GameObject dialogYesButton;
	public  GameObject dialogNoButton;
	
	public  AudioClip  levelCompleteClip;
	public  AudioClip  gameOverClip;
	private	AudioSource mAudioSource1;
	private	AudioSource mAudioSource2;


	public AudioClip gameoverclip;
	public AudioClip levelclearclip;
	public int totalEarning;
	
	RaycastHit hit;
	Ray myRay;
	
	void Start  ()
	{
		AdMob.showInterstitial ();
		
		// These six keys are written before any result branch, so they are reset whatever the
		// round's outcome.
		PlayerPrefs.SetInt("batterypowerused1",1);
		PlayerPrefs.SetInt("batterypower1",0);
		PlayerPrefs.SetInt("batterypowerused2",1);
		PlayerPrefs.SetInt("batterypower2",0);
		PlayerPrefs.SetInt("batterypowerused3",1);
		PlayerPrefs.SetInt("batterypower3",0);
		
		if(PlayerPrefs.GetString("GameOver") == "TimeUp")
		{

			GetComponent<AudioSource>().PlayOneShot(gameoverclip);
			timeUp.SetActive(true);
			restartButton.SetActive(true);
		}
		
		else if(PlayerPrefs.GetString("GameOver") == "Crash")
		{
			GetComponent<AudioSource>().PlayOneShot(gameoverclip);
			crash.SetActive(true);
			restartButton.SetActive(true);
		}
		
		else if(PlayerPrefs.GetString("GameOver") == "LevelComplete")
		{
			// The next level is unlocked only when the one just cleared is the highest unlocked.
			// Replaying an earlier level, such as Level 3 with UnlockedLevel 5, leaves it at 5.
			if(PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level"))
			{
				PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
			}

			GetComponent<AudioSource>().PlayOneShot(levelCompleteClip);
			
			// The dialog slides in after every cleared level until a Yes press stores RateUs as 1.
			// No hides it without storing anything.
			if(PlayerPrefs.GetInt("RateUs") == 0 )
			{
				iTween.MoveTo(dialog, iTween.Hash("y", 0f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
			}
			
			if(PlayerPrefs.GetInt("Level") < 15)
			{
				levelComplete.SetActive(true);
			}
			
			// Level 15 is the last one, so the panel still shows but Next is hidden.
			if(PlayerPrefs.GetInt("Level") == 15)
			{
				levelComplete.SetActive(true);
				nextButton.SetActive(false);
			}
			
		}
		
		PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + PlayerPrefs.GetInt ("Earning"));
		// Adds 20 per unit of distance plus 20 per close call, truncated to int. For example,
		// distance 12.5 and 3 close calls add 250 + 60 = 310.
		totalEarning = PlayerPrefs.GetInt ("TotalEarning") + (int) (PlayerPrefs.GetFloat("distance") * 20 + PlayerPrefs.GetInt("closecalls") * 20);
		PlayerPrefs.SetInt("TotalEarning", totalEarning);		
		
		levelTxt.transform.GetComponent<TextMesh>().text = "Level : "+PlayerPrefs.GetInt("Level");
		coinTxt.transform.GetComponent<TextMesh>().text = " "+ PlayerPrefs.GetInt("timeee")+ " sec";
		earningTxt.transform.GetComponent<TextMesh>().text = "Total Score : "+PlayerPrefs.GetInt("score").ToString();
		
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
		
		// Actions fire on a mouse-button release over a collider hit by the camera ray, and a
		// release over empty space does nothing.
		if (Physics.Raycast (myRay, out hit) && Input.GetMouseButtonUp (0)) 
		{
			buttonFunctions(hit);
		}
	}
	
	
	
	void buttonFunctions(RaycastHit mhit)
	{
		if(mhit.collider.gameObject == restartButton.gameObject)
		{
			GetComponent<AudioSource>().PlayOneShot(adio);
			
			loading.SetActive( true);
			// Scene names are Level followed by the number, such as Level7.
			Application.LoadLevel("Level" + PlayerPrefs.GetInt("Level"));
		}
		
		
		if(mhit.collider.gameObject == mainMenuButton.gameObject)
		{
			AdMob.showInterstitial ();
			GetComponent<AudioSource>().PlayOneShot(adio);
			loading.SetActive( true);
			Application.LoadLevel("Main Menu");
		}
		
		if(mhit.collider.gameObject == nextButton.gameObject)
		{
			GetComponent<AudioSource>().PlayOneShot(adio);
			
			if(PlayerPrefs.GetInt("Level")<15)
			{
				loading.SetActive( true);
			// Level is incremented before the load, so the new scene and later restarts read the
			// next number.
			PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
			Application.LoadLevel("Level" + PlayerPrefs.GetInt("Level"));
			}
		}
		
		if(mhit.collider.gameObject == dialogYesButton.gameObject)
		{
			GetComponent<AudioSource>().PlayOneShot(adio);
			PlayerPrefs.SetInt("RateUs", 1);
			iTween.MoveTo(dialog, iTween.Hash("y", -5f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
		}
		
		if(mhit.collider.gameObject == dialogNoButton.gameObject)
		{
			GetComponent<AudioSource>().PlayOneShot(adio);
			iTween.MoveTo(dialog, iTween.Hash("y", -5f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
		}
		
		
		
	}
}
