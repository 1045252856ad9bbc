// Stand-in for the Unity engine's object model: Object (destroyed-equals-null, Destroy, Instantiate,
// Find), GameObject (components, activation, tags, messages) and Component.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		[NonSerialized] internal int id = ++lastId;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName = "";

		public string name
		{
			get { Component c = this as Component; return c != null ? c.gameObject.objectName : objectName; }
			set { Component c = this as Component; if (c != null) c.gameObject.objectName = value; else objectName = value; }
		}

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && destroyed; }
		public override int GetHashCode() { return id; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Engine.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			Object[] result = typeof(Object).IsAssignableFrom(type) ? (Object[])Array.CreateInstance(type, found.Count) : new Object[found.Count];
			found.CopyTo(result);
			return result;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool self = true, asset, building, keep, wasActive;
		Transform _transform;

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform.gameObject = this;
			components.Add(_transform);
			Engine.objects.Add(this);
			wasActive = true;
		}

		/// <summary>
		/// Any string is accepted as a tag here. Unity throws when a tag that is not defined in the
		/// project is assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return IsLive && wasActive; } }
		internal bool IsLive { get { GameObject r = _transform.root.gameObject; return !destroyed && !r.asset && !r.building; } }
		internal bool ShouldBeActive { get { return self && IsLive && (_transform.parent == null || _transform.parent.gameObject.ShouldBeActive); } }
		public bool active { get { return activeInHierarchy; } }

		public void SetActive(bool value) { self = value; Engine.Sync(this); }
		public void SetActiveRecursively(bool value)
		{
			foreach (Transform t in GetComponentsInChildren<Transform>(true)) t.gameObject.self = value;
			Engine.Sync(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			Engine.InspectorDefaults(c, 0);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.behaviours.Add((MonoBehaviour)c);
			if (wasActive) Engine.Activate(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components) if (c is T) list.Add((T)(object)c);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}
		void Collect<T>(List<T> list, bool includeInactive)
		{
			// This tests only the activeSelf flag of this object and its descendants. If an
			// ancestor above the starting object is inactive, its components are still returned.
			// Unity judges by activeInHierarchy and would return none.
			if (!includeInactive && !self) return;
			foreach (Component c in components) if (c is T) list.Add((T)(object)c);
			foreach (Transform child in transform.children) child.gameObject.Collect(list, includeInactive);
		}
		public T GetComponentInParent<T>()
		{
			// This walks from this object up to the root and checks every object, active or not.
			// Unity's GetComponentInParent returns only components on active GameObjects by
			// default.
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			if (name == null) return null;
			string[] path = name.TrimStart('/').Split('/');
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy || go.name != path[path.Length - 1]) continue;
				Transform t = go.transform;
				int i = path.Length - 2;
				for (; i >= 0 && t.parent != null && t.parent.name == path[i]; i--) t = t.parent;
				if (i < 0 && (!name.StartsWith("/") || t.parent == null)) return go;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that no object carries gives null here. Unity throws for a tag that is not
			// defined in the project, and returns null only for a defined tag that no active
			// object carries.
			foreach (GameObject go in Engine.objects) if (go.activeInHierarchy && go.tag == tag) return go;
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Transform t in GetComponentsInChildren<Transform>()) received |= Engine.Send(t.gameObject, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;

		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return go.collider; } }
		public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }
		public Camera camera { get { return go.camera; } }
		public Animation animation { get { return go.animation; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { go.BroadcastMessage(methodName, value, options); }

		// Engine components that keep time-dependent state (animation, audio) advance here once a frame.
		internal virtual void Tick() { }
		// Called after Instantiate copied the fields, for engine components that must not share state.
		internal virtual void OnCloned() { }
	}

	public class Behaviour : Component
	{
		[NonSerialized] internal bool awoken, enableCalled;
		internal bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
				if (_enabled == value) return;
				_enabled = value;
				if (go == null || !go.wasActive || !awoken) return;
				if (value && !enableCalled) { enableCalled = true; OnEnabled(); }
				else if (!value && enableCalled) { enableCalled = false; OnDisabled(); }
			}
		}

		internal virtual void OnAwake() { }
		internal virtual void OnEnabled() { }
		internal virtual void OnDisabled() { }
	}
}
