using UnityEngine;

/// <summary>
/// Level buttons are colliders named "Level1" to "Level15". A tap on one whose number is at most
/// UnlockedLevel stores that number in "Level" and loads its scene; a locked one does nothing.
/// </summary>
public class LevelSelection : MonoBehaviour {

	RaycastHit hit;
	Ray myRay;

	void Update ()
	{
		myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if (Physics.Raycast (myRay, out hit) && Input.GetMouseButtonUp (0)) 
		{
			buttonFunctions(hit);
		}
	}
	
	void buttonFunctions(RaycastHit mhit)
	{
		for (int level = 1; level <= PlayerPrefs.GetInt ("UnlockedLevel"); level++) 
		{
			if (mhit.collider.name == "Level" + level) 
			{
				PlayerPrefs.SetInt ("Level", level);
				Application.LoadLevel ("Level" + level);
			}
		}
	}
}
