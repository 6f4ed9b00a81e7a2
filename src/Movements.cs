using UnityEngine;

public class Movements : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Multiplying by deltaTime makes speed units per second. A speed of 2 moves 2 units down
		// each second at any frame rate.
		transform.position += Vector3.down * speed * Time.deltaTime;
	}
}
