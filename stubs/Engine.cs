// Stand-in for the Unity engine's player loop, driven by the host: Engine.Step runs one frame (Start,
// Update, coroutines, Invoke timers, LateUpdate, end-of-frame destroys); also activation, messages,
// destruction, Instantiate's hierarchy copy and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static string[] levelNames = new string[0];
		public static Action<int> onLevelLoading;

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			pendingDestroys.Clear();
			levelNames = new string[0];
			onLevelLoading = null;
			Time.Reset();
			PlayerPrefs.DeleteAll();
			Application.Reset();
			Screen.Reset();
			Input.Reset();
			QualitySettings.Reset();
			Physics.autoSimulation = true;
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			// Seeds with 0 so that runs repeat; Unity seeds its generator differently at start-up.
			Random.InitState(0);
		}

		public static void Run(float seconds, float deltaTime = 1f / 30f)
		{
			int frames = (int)Math.Ceiling(seconds / deltaTime - 1e-4);
			for (int i = 0; i < frames; i++) Step(deltaTime);
		}

		/// <summary>
		/// No FixedUpdate is ever called in this frame, unlike Unity's player loop, which calls it
		/// on scripts that have it.
		/// </summary>
		public static void Step(float deltaTime)
		{
			Time.Advance(deltaTime);
			MonoBehaviour[] all = behaviours.ToArray();
			foreach (MonoBehaviour mb in all)
				if (!mb.started && mb.awoken && mb.enabled && Live(mb)) { mb.started = true; Call(mb, "Start", null); }
			all = behaviours.ToArray();
			foreach (MonoBehaviour mb in all) if (mb.started && mb.enabled && Live(mb)) Call(mb, "Update", null);
			foreach (MonoBehaviour mb in all)
			{
				if (!Live(mb)) continue;
				foreach (Coroutine co in mb.coroutines.ToArray()) if (co.Ready) co.Step();
				mb.coroutines.RemoveAll(c => c.done);
			}
			foreach (MonoBehaviour mb in all)
			{
				if (!Live(mb)) continue;
				foreach (MonoBehaviour.InvokeTimer t in mb.invokes.ToArray())
				{
					if (Time.time < t.at || !mb.invokes.Remove(t)) continue;
					Call(mb, t.name, null);
				}
			}
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) foreach (Component c in go.components.ToArray()) if (!c.destroyed) c.Tick();
			foreach (MonoBehaviour mb in all) if (mb.started && mb.enabled && Live(mb)) Call(mb, "LateUpdate", null);
			foreach (KeyValuePair<Object, float> d in pendingDestroys.ToArray())
				if (d.Value <= Time.time) { pendingDestroys.Remove(d); DestroyNow(d.Key); }
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.go.activeInHierarchy; }

		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.asset = true;
			go.wasActive = false;
			return go;
		}

		// Brings the object and its children up to date with their active state: Awake/OnEnable or OnDisable.
		internal static void Sync(GameObject go)
		{
			if (go.destroyed) return;
			bool now = go.ShouldBeActive;
			if (now != go.wasActive)
			{
				go.wasActive = now;
				foreach (Component c in go.components.ToArray())
				{
					if (go.wasActive != now) break;
					if (now) Activate(c);
					else Deactivate(c);
				}
			}
			foreach (Transform t in go.transform.children.ToArray()) Sync(t.gameObject);
		}

		internal static void Activate(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.destroyed) return;
			if (!b.awoken) { b.awoken = true; b.OnAwake(); }
			if (b.enabled && !b.enableCalled && !b.destroyed && b.go.wasActive) { b.enableCalled = true; b.OnEnabled(); }
		}

		static void Deactivate(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.enableCalled) { b.enableCalled = false; b.OnDisabled(); }
			if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
				// Every component still reachable while the others get OnDisable/OnDestroy.
				foreach (Component c in go.components.ToArray()) if (!(c is Transform)) Finish(c);
				foreach (Component c in go.components.ToArray()) if (!(c is Transform)) DestroyComponent(c);
				go.transform.Unlink();
				go.transform.destroyed = true;
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (comp is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (comp != null) DestroyComponent(comp);
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			Finish(c);
			c.destroyed = true;
			c.go.components.Remove(c);
		}

		static void Finish(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.enableCalled) { b.enableCalled = false; b.OnDisabled(); }
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				mb.StopAllCoroutines();
				mb.invokes.Clear();
				if (behaviours.Remove(mb) && mb.awoken) Call(mb, "OnDestroy", null);
			}
		}

		// Calls a script message on every MonoBehaviour of the object; true if one had it.
		internal static bool Send(GameObject go, string methodName, object value)
		{
			bool found = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && Call((MonoBehaviour)c, methodName, value)) found = true;
			return found;
		}

		internal static bool Call(MonoBehaviour mb, string methodName, object value)
		{
			MethodInfo m = FindMethod(mb.GetType(), methodName, value != null);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				object arg = value;
				if (arg == null ? pt.IsValueType : !pt.IsInstanceOfType(arg))
				{
					try { arg = arg == null ? Activator.CreateInstance(pt) : Convert.ChangeType(arg, pt); }
					catch (Exception) { Debug.LogError("Failed to call function " + methodName + " of class " + mb.GetType().Name); return true; }
				}
				args = new object[] { arg };
			}
			try
			{
				IEnumerator routine = m.Invoke(mb, args) as IEnumerator;
				if (routine != null && mb.go.activeInHierarchy) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
			return true;
		}

		// The script method of that name with 0 or 1 parameter, public or not, searched from the type down to its bases.
		internal static MethodInfo FindMethod(Type type, string methodName, bool withValue)
		{
			string key = type.FullName + ":" + methodName + ":" + withValue;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				MethodInfo zero = null, one = null;
				foreach (MethodInfo m in t.GetMethods(AllInstance))
				{
					if (m.Name != methodName || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == 0 && zero == null) zero = m;
					else if (n == 1 && one == null) one = m;
				}
				found = withValue ? one ?? zero : zero ?? one;
			}
			methods[key] = found;
			return found;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).go;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> made = new List<Component>();
			GameObject root = CloneTree(src, map, made);
			foreach (Component c in made) if (!(c is Transform)) CopyFields(c, map[c], c.GetType(), map, 0);
			root.name = src.name + "(Clone)";
			root.transform.position = position ?? src.transform.position;
			root.transform.rotation = position.HasValue ? rotation : src.transform.rotation;
			foreach (Component o in made)
			{
				Component c = (Component)map[o];
				c.go.building = false;
				c.OnCloned();
				if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
			}
			Sync(root);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<Component> made)
		{
			GameObject go = new GameObject(src.name);
			go.building = true;
			go.wasActive = false;
			go.tag = src.tag;
			go.layer = src.layer;
			go.self = src.self;
			map[src] = go;
			map[src.transform] = go.transform;
			made.Add(src.transform);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go;
				if (c is Behaviour) ((Behaviour)copy)._enabled = ((Behaviour)c)._enabled;
				go.components.Add(copy);
				map[c] = copy;
				made.Add(c);
			}
			foreach (Transform child in src.transform.children)
				CloneTree(child.gameObject, map, made).transform.SetParent(go.transform, false);
			return go;
		}

		// A script made in a scene has what the inspector gives it: empty strings, arrays and lists, and its
		// serializable plain classes made.
		internal static void InspectorDefaults(object o, int depth)
		{
			for (Type t = o.GetType(); t != null && t.Assembly != typeof(Object).Assembly && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(AllInstance))
				{
					Type ft = f.FieldType;
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.GetValue(o) != null
						|| !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (ft == typeof(string)) f.SetValue(o, "");
					else if (ft.IsArray) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(ft));
					else if (depth < 3 && ft.IsClass && !ft.IsGenericType && ft.Assembly != typeof(object).Assembly
						&& !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft)
						&& ft.IsDefined(typeof(SerializableAttribute), false) && ft.GetConstructor(Type.EmptyTypes) != null)
					{
						object v = Activator.CreateInstance(ft);
						InspectorDefaults(v, depth + 1);
						f.SetValue(o, v);
					}
				}
		}

		// Copies the fields Unity would serialize (all fields of engine types) from the original to the copy.
		static void CopyFields(object from, object to, Type type, Dictionary<object, object> map, int depth)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component)
				&& t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(AllInstance))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					object value;
					if (CopyValue(f.FieldType, f.GetValue(from), map, depth, out value)) f.SetValue(to, value);
				}
			}
		}

		static bool CopyValue(Type type, object v, Dictionary<object, object> map, int depth, out object result)
		{
			result = v;
			if (v == null) return Serializable(type);
			Type t = v.GetType();
			object mapped;
			if (v is Object) { if (map.TryGetValue(v, out mapped)) result = mapped; return true; }
			if (t.IsPrimitive || t.IsEnum || v is string) return true;
			if (depth > 7) return false;
			if (t.IsValueType)
			{
				result = RuntimeHelpers.GetObjectValue(v);
				CopyFields(v, result, t, map, depth + 1);
				return true;
			}
			if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				if (!Serializable(et) || et.IsArray) return false;
				IList list = (IList)v, copy = t.IsArray ? Array.CreateInstance(et, list.Count) : (IList)Activator.CreateInstance(t);
				for (int i = 0; i < list.Count; i++)
				{
					object e;
					CopyValue(et, list[i], map, depth + 1, out e);
					if (t.IsArray) copy[i] = e; else copy.Add(e);
				}
				result = copy;
				return true;
			}
			if (!Serializable(t)) return false;
			result = Activator.CreateInstance(t, true);
			CopyFields(v, result, t, map, depth + 1);
			return true;
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return true;
			if (t.Assembly == typeof(object).Assembly || t.IsAbstract || t.IsInterface) return false;
			return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		/// <summary>
		/// The load happens at once, destroying the old roots before this returns; Unity completes
		/// a LoadLevel call only in the next frame.
		/// </summary>
		internal static AsyncOperation LoadLevel(int index, bool additive)
		{
			if (!additive)
			{
				Application.loadedLevel = index;
				foreach (GameObject go in objects.ToArray())
					if (!go.destroyed && go.transform.parent == null && go.IsLive && !go.keep) DestroyNow(go);
				Time.timeSinceLevelLoad = 0f;
			}
			if (onLevelLoading != null) onLevelLoading(index);
			if (!additive)
				foreach (MonoBehaviour mb in behaviours.ToArray()) if (Live(mb)) Call(mb, "OnLevelWasLoaded", index);
			return new AsyncOperation();
		}
	}
}
