// Stand-in for the game engine's object model (UnityEngine): game objects with names, tags, active
// state, a parent/child hierarchy and components, and the MonoBehaviour life cycle that the host
// loop (Engine) drives: Awake and OnEnable on activation, Start before the first Update, Invoke
// timers, coroutines, SendMessage and the trigger messages.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		bool _activeSelf = true;

		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour && activeInHierarchy)
				Engine.Activated ((MonoBehaviour)(object)component);
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T)
					return c as T;
			return null;
		}

		public T[] GetComponents<T> () where T : class
		{
			List<T> found = new List<T> ();
			foreach (Component c in components)
				if (c is T)
					found.Add (c as T);
			return found.ToArray ();
		}

		/// <summary>
		/// Inactive children, and this object when inactive, are searched here too, unlike Unity,
		/// which skips inactive objects by default.
		/// </summary>
		public T GetComponentInChildren<T> () where T : class
		{
			T found = GetComponent<T> ();
			foreach (Transform child in transform)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public void SetActive (bool value)
		{
			if (value == _activeSelf)
				return;
			List<MonoBehaviour> before = Behaviours (true);
			_activeSelf = value;
			foreach (MonoBehaviour b in before)
				Engine.Deactivated (b);
			foreach (MonoBehaviour b in Behaviours (true))
				Engine.Activated (b);
		}

		/// <summary>The scripts on this object and below it that are active in the hierarchy.</summary>
		internal List<MonoBehaviour> Behaviours (bool withChildren)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			if (!activeInHierarchy)
				return list;
			foreach (Component c in components)
				if (c is MonoBehaviour)
					list.Add ((MonoBehaviour)c);
			if (withChildren)
				foreach (Transform child in transform)
					list.AddRange (child.gameObject.Behaviours (true));
			return list;
		}

		/// <summary>Calls the method of that name, private or public, on every script of the object.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour)
					Engine.Call (c, methodName, value);
		}

		/// <summary>
		/// A tag that is not defined gives null here, where Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public enum Space { World, Self }

	/// <summary>Position, rotation and scale, kept local to the parent. Scale does not carry to children.</summary>
	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		readonly List<Transform> _children = new List<Transform> ();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return _parent; } }

		/// <summary>
		/// Local position and rotation are kept, so the world pose shifts with the new parent,
		/// unlike Unity, whose SetParent keeps the world pose by default.
		/// </summary>
		public void SetParent (Transform newParent)
		{
			if (_parent != null)
				_parent._children.Remove (this);
			_parent = newParent;
			if (newParent != null)
				newParent._children.Add (this);
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Inverse (_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Inverse (_parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public int childCount { get { return _children.Count; } }
		public Transform GetChild (int index) { return _children [index]; }
		public IEnumerator GetEnumerator () { return _children.ToArray ().GetEnumerator (); }

		public void Translate (Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void Rotate (Vector3 eulers, Space relativeTo = Space.Self)
		{
			Quaternion turn = Quaternion.Euler (eulers);
			rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
		}

		static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so changing it calls neither OnEnable nor OnDisable, which Unity
		/// does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Timer { owner = this, method = methodName, due = Time.time + time });
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Step (new Coroutine { owner = this, routine = routine });
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Engine.Call (this, methodName, null));
		}

		public static void print (object message) { Debug.Log (message); }
	}

	class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal float resumeAt;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
