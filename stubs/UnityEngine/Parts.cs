// Stand-in for Unity's components, values and services that the scripts call (physics, input,
// camera, sound, text, sprites, prefs, time): only those members. Sound plays nothing; art and
// clips are names; the camera maps screen x, y one to one onto world x, y.
using System;
using System.Globalization;

namespace UnityEngine {
	public class Rigidbody : Component {
		public float drag;
		public Vector3 velocity;
		internal Vector3 force;

		public void AddForce (Vector3 force) {
			this.force += force;
		}
	}

	// A box of this size around the object's position.
	public class Collider : Component {
		public Vector3 size = new Vector3 (1, 1, 1);

		internal bool Overlaps (Collider other) {
			Vector3 d = transform.position - other.transform.position;
			return Math.Abs (d.x) * 2 < size.x + other.size.x && Math.Abs (d.y) * 2 < size.y + other.size.y && Math.Abs (d.z) * 2 < size.z + other.size.z;
		}
	}

	public class Collision {
		public GameObject gameObject;
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// The ray runs along z: the nearest collider under it, among active objects, is hit.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit ();
			foreach (GameObject g in Engine.objects) {
				Collider c = g.GetComponent<Collider> ();
				Vector3 p = g.transform.position;
				// Only x and y are compared; ray.direction and ray.origin.z are not read, so an
				// object behind the camera is hit too. Unity counts only colliders ahead of the
				// origin along the direction.
				if (c != null && g.activeInHierarchy && Math.Abs (p.x - ray.origin.x) * 2 <= c.size.x && Math.Abs (p.y - ray.origin.y) * 2 <= c.size.y
					&& (hitInfo.collider == null || p.z < hitInfo.collider.transform.position.z))
					hitInfo.collider = c;
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour {
		/// <summary>
		/// This returns the first active object's Camera with no tag check. In Unity, Camera.main
		/// is the first enabled camera tagged MainCamera, a tag the example's camera does not have.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject g in Engine.objects)
					if (g.activeInHierarchy && g.GetComponent<Camera> () != null)
						return g.GetComponent<Camera> ();
				return null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray (new Vector3 (position.x, position.y, transform.position.z), new Vector3 (0, 0, 1));
		}
	}

	public static class Input {
		internal static bool down, up;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && up;
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1;

		public void PlayOneShot (AudioClip clip) {
		}
	}

	public class AudioClip : Object {
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Animator : Behaviour {
	}

	public class TextMesh : Component {
		public string text;
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public static class Application {
		public static string loadedLevelName { get { return Engine.levelName; } }

		// The scene changes at the end of the frame.
		public static void LoadLevel (string name) {
			Engine.pendingLevel = name;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static T Get<T> (string key, T otherwise) {
			return Engine.prefs.TryGetValue (key, out object value) && value is T found ? found : otherwise;
		}

		public static int GetInt (string key) {
			return Get (key, 0);
		}

		public static float GetFloat (string key) {
			return Get (key, 0f);
		}

		public static string GetString (string key) {
			return Get (key, "");
		}

		public static void SetInt (string key, int value) {
			Engine.prefs [key] = value;
		}

		public static void SetString (string key, string value) {
			Engine.prefs [key] = value;
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta) {
			Vector3 d = (Vector3)target - current;
			float distance = d.magnitude;
			if (distance <= maxDistanceDelta)
				return target;
			return new Vector2 (current.x + d.x / distance * maxDistanceDelta, current.y + d.y / distance * maxDistanceDelta);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 Normalize (Vector3 value) {
			float m = value.magnitude;
			return m > 1e-5f ? value * (1 / m) : new Vector3 ();
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		/// <summary>
		/// This holds the angles exactly as Euler was given them, negative ones included. Unity's
		/// Quaternion stores x, y, z and w and reads eulerAngles back in the range 0 to 360.
		/// </summary>
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion (); } }

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public static class Mathf {
		public const float Rad2Deg = 57.29578f;

		public static float Atan2 (float y, float x) {
			return (float)Math.Atan2 (y, x);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static float Range (float min, float max) {
			return min + (float)random.NextDouble () * (max - min);
		}

		// The upper bound is left out.
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}
}
