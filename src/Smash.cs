/*
 * Turns taps on game pieces into kills and score, and runs the pause menu buttons. Each frame a
 * ray is cast from the mouse position, and on a left-button press the hit collider's tag picks the
 * action. Ant tags stop the piece, show its squashed sprite, count a kill and add points. The bee
 * tag ends the game as "Crash", while totalkill reaching zero ends it as "LevelComplete". The
 * score lives in the "score" PlayerPrefs key, which Start resets.
 */
using UnityEngine;

public class Smash : MonoBehaviour {
	
	private RaycastHit hit;
	private SpriteRenderer Ant1spriterander, Ant2spriterander,Ant3spriterander,Beespriterander;
	public Sprite Ant1Smash, Ant2Smash,Ant3Smash,BeeSmash;
	Animator Ant1animator,Ant2animator,Ant3animator,Beeanimator;
	
	public GameObject Ant1, Ant2,Ant3,Bee;
	/// <summary>
	/// Ant kills still needed, set in the Inspector; each ant smash lowers it, and a value of zero
	/// or less ends the level.
	/// </summary>
	public int totalkill;
	public GameObject btnpause, btnresume, btnmain;
	public GUIText scoreText;
	/// <summary>
	/// Points rolled for the current tap.
	/// </summary>
	int random;
	public AudioClip Crush;
	public AudioClip BeeCrash;
	// Use this for initialization
	void Start () {
		// Only the pause button shows at start; main and resume appear once the game is paused.
		btnmain.SetActive (false);
		btnresume.SetActive (false);
		PlayerPrefs.SetInt ("score",0);
	}
	
	// Update is called once per frame
	void Update () {
		// Checked before input, so the last ant smash is caught on the following frame.
		if( totalkill <= 0)
		{
			PlayerPrefs.SetString("GameOver","LevelComplete");
			Application.LoadLevel("Game Over");
				}
		// Physics.Raycast only hits 3D colliders, so pieces and buttons need them to be tapped.
		if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit))
		{
			if(Input.GetMouseButtonDown(0))
			{
				// One roll per tap, so every smash adds its own points. Random.Range's upper bound
				// is exclusive, so 50 to 149.
				random = Random.Range(50,150);
				if(hit.collider.tag == "ant1")
				{

					Debug.Log("AntSmash clicked");
					print("AntSmash");
					audio.PlayOneShot(Crush);
					// Stopping the mover and the animator holds the squashed sprite still for the
					// one second before Destroy removes it.
					hit.collider.gameObject.GetComponent<FollowWaypointsScript>().movementSpeed = 0;
					Ant1spriterander = hit.collider.gameObject.GetComponent<SpriteRenderer>();
					Ant1spriterander.sprite = Ant1Smash;
					Ant1animator = hit.collider.gameObject.GetComponent<Animator>();
					Ant1animator.enabled = false;
					totalkill--;
					// Example: score 200 with a roll of 87 stores 287.
					PlayerPrefs.SetInt("score",PlayerPrefs.GetInt("score") + random);
					scoreText.text = "Score: " + PlayerPrefs.GetInt("score").ToString();
					Destroy(hit.collider.gameObject,1);
					
				}
				if(hit.collider.tag == "ant2")
				{
					audio.PlayOneShot(Crush);
					hit.collider.gameObject.GetComponent<FollowWaypointsScriptt>().movementSpeed = 0;
					Ant2spriterander = hit.collider.gameObject.GetComponent<SpriteRenderer>();
					Ant2spriterander.sprite = Ant2Smash;
					Ant2animator = hit.collider.gameObject.GetComponent<Animator>();
					Ant2animator.enabled = false;
					totalkill--;
					PlayerPrefs.SetInt("score",PlayerPrefs.GetInt("score") + random);
					scoreText.text = "Score: " + PlayerPrefs.GetInt("score").ToString();
					Destroy(hit.collider.gameObject,1);
				}
				if(hit.collider.tag == "ant3")
				{
					audio.PlayOneShot(Crush);
					hit.collider.gameObject.GetComponent<FollowWaypointsScripttt>().movementSpeed = 0;
					Ant3spriterander = hit.collider.gameObject.GetComponent<SpriteRenderer>();
					Ant3spriterander.sprite = Ant3Smash;
					Ant3animator = hit.collider.gameObject.GetComponent<Animator>();
					Ant3animator.enabled = false;
					totalkill--;
					PlayerPrefs.SetInt("score",PlayerPrefs.GetInt("score") + random);
					scoreText.text = "Score: " + PlayerPrefs.GetInt("score").ToString();
					Destroy(hit.collider.gameObject,1);
				}

				if(hit.collider.tag == "bee")
				{
					audio.PlayOneShot(BeeCrash);
					hit.collider.gameObject.GetComponent<FollowWaypointsScriptttt>().movementSpeed = 0;
					Beespriterander = hit.collider.gameObject.GetComponent<SpriteRenderer>();
					Beespriterander.sprite = BeeSmash;
					PlayerPrefs.SetString("GameOver","Crash");
					// LoadLevel takes effect after this frame, so the lines below still run; the
					// bee is no kill and adds no points.
					Application.LoadLevel("Game Over");
					Beeanimator = hit.collider.gameObject.GetComponent<Animator>();
					Beeanimator.enabled = false;
					scoreText.text = "Score: " + PlayerPrefs.GetInt("score").ToString();
					Destroy(hit.collider.gameObject,1);

					
				}
				if(hit.collider.tag == "pausebtn")
				{
					// Update still runs at a time scale of 0, so taps on the menu buttons still
					// register.
					Time.timeScale = 0.0F;
					btnmain.SetActive (true);
					btnresume.SetActive (true);
				}
				if(hit.collider.tag == "resumebtn")
				{
					btnmain.SetActive (true);
					Time.timeScale = 1.0F;
					btnmain.SetActive (false);
					btnresume.SetActive (false);
				}
				if(hit.collider.tag == "mainbtn")
				{
					btnmain.SetActive (true);
					AdMob.showInterstitial();
					// Time scale carries across scene loads, so it is restored before leaving.
					Time.timeScale = 1.0F;
					Application.LoadLevel ("Main Menu");
					btnresume.SetActive (true);
				}

			}
		}
	
	}
	
}
