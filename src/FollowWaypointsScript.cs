using UnityEngine;

/// <summary>
/// Pushes a rigidbody along the children of the scene object named "Waypoints", in child order, and
/// turns it to face the next one.
/// </summary>
public class FollowWaypointsScript : MonoBehaviour {
	public float movementSpeed = 3.0f;
	int life = 3;
	private int _targetWaypoint;
	private Transform _waypoints;

	// Use this for initialization
	void Start () {
		_waypoints = GameObject.Find ("Waypoints").transform;
		
				// These checks run in order and each one overwrites the last, so the highest level
				// reached decides. Level 1 keeps the speed set on the prefab.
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
	/// Runs in FixedUpdate because it adds physics force every step.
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

		// Subtracting 90 degrees makes the sprite's up axis point along the travel direction.
		float angle = Mathf.Atan2 (moveDirection.y, moveDirection.x) * Mathf.Rad2Deg - 90f;

		// Within one unit, the target moves on to the next waypoint and no force is added this
		// step. After the last waypoint the method returns before the rotation is set.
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
