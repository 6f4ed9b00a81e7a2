// Stand-in for the Unity engine's player loop, which Unity runs itself and which can't run here.
// Not part of Unity's API: the example uses it to build scenes, run frames and feed taps.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float frameTime = 0.02f, fixedTime = 0.02f;
		public static List<GameObject> objects = new List<GameObject> ();
		public static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static bool quit;
		internal static string levelName, pendingLevel;
		internal static float now, fixedClock;
		internal static List<Timer> invokes = new List<Timer> ();
		internal static List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>> ();
		static List<KeyValuePair<Collider, Collider>> touching = new List<KeyValuePair<Collider, Collider>> ();
		static Action<string> build;

		internal class Timer {
			public MonoBehaviour behaviour;
			public string method;
			public float due, repeat;
		}

		// A fresh start: empty prefs, time running, then the first scene.
		public static void Open (string scene, Action<string> builder) {
			prefs.Clear ();
			Time.timeScale = 1;
			quit = false;
			build = builder;
			Load (scene);
		}

		static void Load (string scene) {
			objects.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			touching.Clear ();
			pendingLevel = null;
			levelName = scene;
			build (scene);
			StartAll ();
		}

		// Start once, before a script's first Update.
		static void StartAll () {
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start", null);
				}
		}

		public static void Run (float seconds) {
			for (int i = (int)Math.Round (seconds / frameTime); i > 0 && !quit; i--)
				Frame ();
		}

		// The pointer goes over the target, the button is down for one frame, then up for one.
		public static void Tap (GameObject target) {
			Input.mousePosition = target.transform.position;
			Input.down = true;
			Frame ();
			Input.down = false;
			Input.up = true;
			Frame ();
			Input.up = false;
		}

		public static void Frame () {
			StartAll ();
			float step = frameTime * Time.timeScale;
			for (fixedClock += step; fixedClock > fixedTime * 0.999f; fixedClock -= fixedTime) {
				foreach (MonoBehaviour b in Behaviours ())
					Call (b, "FixedUpdate", null);
				PhysicsStep ();
			}
			Time.deltaTime = step;
			now += step;
			foreach (MonoBehaviour b in Behaviours ())
				Call (b, "Update", null);
			foreach (Timer t in invokes.ToArray ())
				if (t.due <= now + 0.001f && objects.Contains (t.behaviour.gameObject)) {
					t.due += t.repeat;
					Call (t.behaviour, t.method, null);
				}
			foreach (KeyValuePair<GameObject, float> d in destroys.ToArray ())
				if (d.Value <= now + 0.001f) {
					destroys.Remove (d);
					Remove (d.Key);
				}
			if (pendingLevel != null)
				Load (pendingLevel);
		}

		static void Remove (GameObject gone) {
			objects.Remove (gone);
			foreach (Transform child in gone.transform.children)
				Remove (child.gameObject);
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			foreach (GameObject g in objects)
				foreach (Component c in g.components)
					if (c is MonoBehaviour b)
						found.Add (b);
			return found;
		}

		static void Call (MonoBehaviour b, string method, object argument) {
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && b.enabled && b.gameObject.activeInHierarchy)
				m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, argument == null ? null : new[] { argument }, null);
		}

		// Each rigidbody takes its forces (mass 1) and drag, moves, then meets the colliders it
		// now overlaps: OnCollisionEnter goes to the scripts of both objects.
		static void PhysicsStep () {
			List<Collider> colliders = new List<Collider> ();
			foreach (GameObject g in objects.ToArray ()) {
				Rigidbody body = g.GetComponent<Rigidbody> ();
				if (g.activeInHierarchy && body != null) {
					body.velocity = (body.velocity + body.force * fixedTime) * Math.Max (0f, 1 - body.drag * fixedTime);
					body.force = new Vector3 ();
					g.transform.position += body.velocity * fixedTime;
				}
				if (g.activeInHierarchy && g.GetComponent<Collider> () != null)
					colliders.Add (g.GetComponent<Collider> ());
			}
			foreach (Collider a in colliders)
				foreach (Collider b in colliders)
					if (a != b && a.rigidbody != null) {
						KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider> (a, b);
						KeyValuePair<Collider, Collider> reverse = new KeyValuePair<Collider, Collider> (b, a);
						bool was = touching.Contains (pair) || touching.Contains (reverse);
						if (!a.Overlaps (b)) {
							touching.Remove (pair);
							touching.Remove (reverse);
						} else if (!was) {
							touching.Add (pair);
							// In this stub only the start of an overlap is reported and the bodies
							// pass through each other. Unity also sends OnCollisionStay and
							// OnCollisionExit and pushes colliding bodies apart.
							Collide (a.gameObject, b.gameObject);
							Collide (b.gameObject, a.gameObject);
						}
					}
		}

		/// <summary>
		/// Because this goes through Call, a disabled script gets no OnCollisionEnter in this stub,
		/// unlike Unity, which sends collision events to disabled scripts too.
		/// </summary>
		static void Collide (GameObject target, GameObject other) {
			foreach (Component c in target.components.ToArray ())
				if (c is MonoBehaviour b)
					Call (b, "OnCollisionEnter", new Collision { gameObject = other });
		}
	}
}
