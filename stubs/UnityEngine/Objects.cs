// Stand-in for Unity's scene objects (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): the members that the scripts call, and the few that the example builds scenes with.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		// The clone enters the scene with copies of the prefab's components.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject)original;
			GameObject clone = new GameObject (prefab.name + "(Clone)");
			clone.tag = prefab.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component c in prefab.components)
				if (!(c is Transform))
					clone.Add ((Component)c.MemberwiseClone ());
			return clone;
		}

		// Done at the end of the frame, or t seconds of scaled time later.
		public static void Destroy (Object obj, float t = 0f) {
			Engine.destroys.Add (new KeyValuePair<GameObject, float> ((GameObject)obj, Engine.now + t));
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		// A new object is in the scene; the example takes a prefab out of it.
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			Add (c);
			return c;
		}

		internal void Add (Component c) {
			c.gameObject = this;
			components.Add (c);
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public static GameObject Find (string name) {
			foreach (GameObject g in Engine.objects)
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// The timer runs on scaled time, so a paused game spawns nothing.
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.invokes.Add (new Engine.Timer { behaviour = this, method = methodName, due = Engine.now + time, repeat = repeatRate });
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	// A child's position follows its parent's.
	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 kept = position;
				parentTransform = value;
				value.children.Add (this);
				position = kept;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}
	}
}
