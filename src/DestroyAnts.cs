/*
 * Counts down lives on collisions: any collider tagged ant1, ant2 or ant3 costs one life, every
 * collider is destroyed, and Update hides one life icon per lost life.
 */
using UnityEngine;

public class DestroyAnts : MonoBehaviour {
	public GameObject life1sprite;
	public GameObject life2sprite;
	public GameObject life3sprite;
	public int life=3;
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
				if(life==2)
						{
								life1sprite.SetActive(false);
							
					
						}
				if(life==1)
				{
					life2sprite.SetActive(false);
					
				}
				if(life<=0)
				{
					life3sprite.SetActive(false);
					
					// GameOver's Start reads this key to show the crash panel.
					PlayerPrefs.SetString ("GameOver", "Crash");
					Application.LoadLevel ("Game Over");
		
				}
				
				
	}
	
	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.tag == "ant1" || col.gameObject.tag == "ant2" || col.gameObject.tag == "ant3") 
		{
			life=life-1;
			Destroy(col.gameObject);	
		} 
		else 
		{		
			Destroy(col.gameObject);	
		}
	}
}
