using UnityEngine;

/// <summary>
/// Same walker as FollowWaypointsScript, but it follows the children of "Waypoints3".
/// </summary>
public class FollowWaypointsScripttt : MonoBehaviour {
	public float movementSpeed = 3.0f;
	private int _targetWaypoint;
	private Transform _waypoints;
	// Use this for initialization
	void Start () {
		_waypoints = GameObject.Find ("Waypoints3").transform;
		// Each check overwrites the one above it, so the highest level reached decides. Level 1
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
	/// The walker adds physics force, so it runs at the fixed timestep.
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
		
		// Offset by 90 degrees so the sprite's up axis faces the move direction.
		float angle = Mathf.Atan2 (moveDirection.y, moveDirection.x) * Mathf.Rad2Deg - 90f;
		
		// Inside one unit it advances the waypoint index and skips the push. At the last child it
		// returns before the rotation too.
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
