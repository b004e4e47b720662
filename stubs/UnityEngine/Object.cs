// Stand-in for the Unity engine, not the engine itself: scene objects, components and the
// hierarchy, with only the members that the game's scripts, its start and its tests call.
// A child's position is its parent's plus its own offset; rotation and scale are not inherited.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object compares equal to null.
		static bool Alive (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}
		public static bool operator == (Object a, Object b) {
			return ReferenceEquals (a, b) || (!Alive (a) && !Alive (b));
		}
		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}
		public override bool Equals (object other) {
			return base.Equals (other);
		}
		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		/// <summary>
		/// Only GameObjects can be copied here; Unity also clones components and other objects.
		/// </summary>
		public static Object Instantiate (Object original) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject copy = Copy ((GameObject)original, copies);
			copy.name = original.name + "(Clone)";
			// Fields that referred into the original's own hierarchy now refer to the copy's parts.
			foreach (Object part in copies.Values) {
				if (!(part is Component)) {
					continue;
				}
				for (Type type = part.GetType (); type != null; type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (field.GetValue (part) is Object value && copies.TryGetValue (value, out Object mapped)) {
							field.SetValue (part, mapped);
						}
					}
				}
			}
			return copy;
		}

		/// <summary>
		/// The rotation is ignored here, whereas Unity applies it to the copy.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate (original);
			copy.transform.position = position;
			return copy;
		}

		static GameObject Copy (GameObject original, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject (original.name);
			copy.layer = original.layer;
			copy.activeSelf = original.activeSelf;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			copy.transform.localScale = original.transform.localScale;
			copies [original] = copy;
			copies [original.transform] = copy.transform;
			foreach (Component component in original.components) {
				// This is a shallow copy: arrays and lists in a script's fields stay shared with
				// the original, unlike Unity, which gives the clone its own copies.
				Component part = (Component)component.MemberwiseClone ();
				part.gameObject = copy;
				part.started = false;
				copy.components.Add (part);
				copies [component] = part;
			}
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, copies).transform.SetParent (copy.transform, false);
			}
			return copy;
		}

		/// <summary>
		/// A zero delay destroys the object at once and removes it from the scene, whereas Unity
		/// waits until the end of the frame. Only GameObjects are accepted here, whereas Unity also
		/// destroys components.
		/// </summary>
		public static void Destroy (Object obj, float t = 0f) {
			if (t > 0f) {
				Engine.destroyAt.Add (((GameObject)obj, Time.now + t));
				return;
			}
			GameObject gameObject = (GameObject)obj;
			if (gameObject.transform.parent != null) {
				gameObject.transform.parent.children.Remove (gameObject.transform);
			}
			DestroyTree (gameObject);
		}

		static void DestroyTree (GameObject gameObject) {
			gameObject.destroyed = gameObject.transform.destroyed = true;
			gameObject.components.ForEach (component => component.destroyed = true);
			gameObject.transform.children.ForEach (child => DestroyTree (child.gameObject));
			Engine.objects.Remove (gameObject);
		}

		public static T FindObjectOfType<T> () where T : Object {
			foreach (GameObject gameObject in Engine.objects) {
				T found = gameObject.activeInHierarchy ? gameObject.GetComponent<T> () : null;
				if (!ReferenceEquals (found, null)) {
					return found;
				}
			}
			return null;
		}
	}

	public class GameObject : Object {
		public readonly Transform transform;
		public int layer;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public bool activeSelf { get; internal set; } = true;

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Object {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T> () where T : Object {
			T found = GetComponent<T> ();
			for (int i = 0; ReferenceEquals (found, null) && i < transform.childCount; i++) {
				found = transform.GetChild (i).gameObject.GetComponentInChildren<T> ();
			}
			return found;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent> ()) {
				if (!components.Exists (component => required.type.IsInstanceOfType (component))) {
					AddComponent (required.type);
				}
			}
			Component added = (Component)Activator.CreateInstance (type);
			added.gameObject = this;
			components.Add (added);
			return added;
		}

		// Calls the named method, public or not, on each of this object's scripts: how the host
		// delivers trigger contacts and button clicks.
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (component is MonoBehaviour && method != null) {
					object[] args = method.GetParameters ().Length == 0 ? null : new object[] { value };
					method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, args, null);
					received = true;
				}
			}
			if (!received) {
				throw new MissingMethodException (name, methodName);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Object {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent { get; private set; }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public void SetParent (Transform newParent, bool worldPositionStays = true) {
			Vector3 world = position;
			if (parent != null) {
				parent.children.Remove (this);
			}
			parent = newParent;
			if (newParent != null) {
				newParent.children.Add (this);
			}
			if (worldPositionStays) {
				position = world;
			}
		}
	}

	public class MonoBehaviour : Component {
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (coroutine);
			coroutine.Step ();
			return coroutine;
		}
	}
}
