using UnityEngine;

/// <summary>
/// Same walker as FollowWaypointsScript, but it follows the children of "Waypoints2".
/// </summary>
public class FollowWaypointsScriptt : MonoBehaviour {
	
	private int _targetWaypoint;
	private Transform _waypoints;

	public float movementSpeed = 3.0f;
	// Use this for initialization
	void Start () {
		_waypoints = GameObject.Find ("Waypoints2").transform;
		// Each check overwrites the previous one, so the highest level reached decides. Level 1
		// keeps the speed set on the prefab.
		if (PlayerPrefs.GetInt ("Level") >= 2) {
			movementSpeed = 35.0f;
		}
		
		if (PlayerPrefs.GetInt ("Level") >= 4) {
			movementSpeed = 40.0f;
		}
		
		if (PlayerPrefs.GetInt ("Level") >= 6) {
			movementSpeed = 45.0f;
		}
		
		if (PlayerPrefs.GetInt ("Level") >= 8) {
			movementSpeed = 50.0f;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Force is applied in the physics step, not per frame.
	/// </summary>
	void FixedUpdate ()
	{
		handleWalkWaypoints ();
	}
	
	void handleWalkWaypoints ()
	{
		Transform targetWaypoint = _waypoints.GetChild (_targetWaypoint);
		
		Vector3 moveDirection = targetWaypoint.position - transform.position;
		Vector3 velocity = Vector3.Normalize (moveDirection);
		
		float dist = moveDirection.magnitude;
		
		// The minus 90 degrees points the sprite's up axis at the target.
		float angle = Mathf.Atan2 (moveDirection.y, moveDirection.x) * Mathf.Rad2Deg - 90f;
		
		// Closer than one unit counts as arrival. The walker steps to the next child without
		// pushing, and on the final child it stops turning as well.
		if (dist < 1) {
			if (_targetWaypoint + 1 < _waypoints.childCount) {
				_targetWaypoint++;	
				
			}
			else // Reached last waypoint
			{
				return;	
			}				
		} else {
			
			rigidbody.AddForce (new Vector3(velocity.x,velocity.y,0f)*movementSpeed);	
			
		}	
		
		transform.rotation = Quaternion.Euler (0f, 0f, angle);		
	}
}
