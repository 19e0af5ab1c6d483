// Stand-in of the Unity engine (not rebuilt): objects, components, behaviours and the host's frame loop,
// only as far as the scripts in src/ use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public static void Destroy (Object obj, float t = 0)
		{
			Engine.destroys.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}

		/// <summary>
		/// Unlike Unity, which copies the children too, this copies only the object's own
		/// components, each shallowly by MemberwiseClone, so their array and object fields are
		/// shared with the original.
		/// </summary>
		public static GameObject Instantiate (GameObject original)
		{
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.SetActive (false);
			foreach (Component c in original.components) {
				if (!(c is Transform)) {
					Component clone = (Component)((Object)c).MemberwiseClone ();
					clone.gameObject = copy;
					clone.awoken = clone.started = false;
					copy.components.Add (clone);
				}
			}
			copy.SetActive (original.activeSelf);
			return copy;
		}

		internal virtual void DestroyNow ()
		{
			destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		public Transform transform;
		bool active = true;

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Unlike Unity, no OnEnable or OnDisable is called.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
			Engine.Wake ();
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Engine.Wake ();
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			return components.Find (c => c is T) as T;
		}

		public T[] GetComponents<T> () where T : class
		{
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>
		/// Unlike Unity, no OnDestroy is called.
		/// </summary>
		internal override void DestroyNow ()
		{
			base.DestroyNow ();
			components.ForEach (c => c.destroyed = true);
			Engine.scene.Remove (this);
			foreach (GameObject o in Engine.scene.FindAll (o => o.transform.parent == transform)) {
				o.DestroyNow ();
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		// Calls the method of that name on every component of the object; an error when none has it.
		public void SendMessage (string methodName, object value)
		{
			bool received = false;
			foreach (Component c in gameObject.components.ToArray ()) {
				MethodInfo m = c.GetType ().GetMethod (methodName, Engine.Flags, null, new[] { value.GetType () }, null);
				if (m != null) {
					m.Invoke (c, Engine.Flags | BindingFlags.DoNotWrapExceptions, null, new[] { value }, null);
					received = true;
				}
			}
			if (!received) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Transform : Component
	{
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Unlike Unity, what is yielded is ignored: every yield resumes at the end of a RunFrame,
		/// and the coroutine runs on after its object is deactivated or destroyed.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				Engine.coroutines.Add (routine);
			}
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored: unlike Unity, AddComponent adds no required component.
		/// </summary>
		public RequireComponent (Type type)
		{
		}
	}

	// The host's side: the loaded scene and the call that runs one frame.
	public static class Engine
	{
		internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public static List<GameObject> scene = new List<GameObject> ();
		internal static List<IEnumerator> coroutines = new List<IEnumerator> ();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();

		// Drops the loaded scene and resets the clock and the pointer.
		public static void Clear ()
		{
			scene.Clear ();
			coroutines.Clear ();
			destroys.Clear ();
			Time.time = 0;
			Time.timeScale = 1;
			Input.mouseHeld = false;
		}

		// Awake of every component whose object is in the scene and active in the hierarchy, once.
		internal static void Wake ()
		{
			foreach (GameObject o in scene.ToArray ()) {
				foreach (Component c in o.components.ToArray ()) {
					if (!c.awoken && o.activeInHierarchy && !o.destroyed) {
						c.awoken = true;
						Call (c, "Awake");
					}
				}
			}
		}

		public static void RunFrame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Unlike Unity, no FixedUpdate or LateUpdate is called.
			foreach (string step in new[] { "Start", "Update" }) {
				foreach (GameObject o in scene.ToArray ()) {
					foreach (Component c in o.components.ToArray ()) {
						if (c is MonoBehaviour && o.activeInHierarchy && !o.destroyed && c.started == (step == "Update")) {
							c.started = true;
							Call (c, step);
						}
					}
				}
			}
			// End of the frame: coroutines go on, then due destroys are carried out.
			foreach (IEnumerator routine in coroutines.ToArray ()) {
				if (!routine.MoveNext ()) {
					coroutines.Remove (routine);
				}
			}
			foreach (KeyValuePair<Object, float> d in destroys.ToArray ()) {
				if (d.Value <= Time.time) {
					destroys.Remove (d);
					d.Key.DestroyNow ();
				}
			}
		}

		static void Call (object target, string method)
		{
			MethodInfo m = target.GetType ().GetMethod (method, Flags, null, Type.EmptyTypes, null);
			if (m != null) {
				m.Invoke (target, Flags | BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}
}
