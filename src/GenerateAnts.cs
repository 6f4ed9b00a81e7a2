/*
 * Spawns enemies on independent timers. Start schedules one spawner per prefab with
 * InvokeRepeating, using each Start field as the first delay and each End field as the repeat
 * interval in seconds. Each spawner places a fresh copy at y 6.4 and a random x, within ±2.14 for
 * the first two ants and ±2.31 for the third ant and the bee.
 */
using UnityEngine;

public class GenerateAnts : MonoBehaviour {
	public GameObject Ant1;
	public GameObject Ant2;
	public GameObject Ant3;
	public GameObject Bee;
	int  score = 0;
		public float Ant1Start=0f;
		public float Ant1End;
	public float Ant2Start=0f;
	public float Ant2End;
	public float Ant3Start=0f;
	public float Ant3End;
	public float BeeStart=0f;
	public float BeeEnd;
				SpriteRenderer Ant1spriterander;
				SpriteRenderer Ant2spriterander;
			    SpriteRenderer Ant3spriterander;
			  SpriteRenderer Beespriterander;
		public Sprite Ant1Smash;
		public Sprite Ant2Smash;
		public Sprite Ant3Smash;
		public Sprite BeeSmash;
		Animator Ant1animator;
		Animator Ant2animator;
		Animator Ant3animator;
		Animator Beeanimator;
	
	public Vector2 currentpos;
	public Vector2 targetpos;

	void Start () {
				InvokeRepeating ("Ant1Func", Ant1Start, Ant1End);
				InvokeRepeating ("Ant2Func", Ant2Start, Ant2End);
				InvokeRepeating ("Ant3Func", Ant3Start, Ant3End);
		InvokeRepeating ("BeeFunc", BeeStart, BeeEnd);
	
	}
	
	void Update () {
	}
	void Ant1Func()
		{	
			// Random.Range with float arguments includes both ends, so the spawn x can land
			// exactly on -2.14 or 2.14.
			float x=Random.Range (-2.14f, 2.14f);
			Instantiate (Ant1, new Vector3 (x, 6.4f, 0), Quaternion.identity);
			Ant1.transform.position = Vector2.MoveTowards(currentpos,targetpos,5.2f);	
			
			}
	void Ant2Func()
	{	
		float x=Random.Range (-2.14f, 2.14f);
		Instantiate (Ant2, new Vector3 (x, 6.4f, 0), Quaternion.identity);
	}
	void Ant3Func()
	{	
		float x=Random.Range (-2.31f, 2.31f);
		Instantiate (Ant3, new Vector3 (x, 6.4f, 0), Quaternion.identity);
	}
	void BeeFunc()
	{	
		float x=Random.Range (-2.31f, 2.31f);
		Instantiate (Bee, new Vector3 (x, 6.4f, 0), Quaternion.identity);
	}
}
