// Stand-in for the Unity engine's MonoBehaviour: script messages, coroutines and Invoke timers, plus the
// yield instructions and script attributes the game uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;
		[NonSerialized] internal List<Coroutine> coroutines = new List<Coroutine>();
		[NonSerialized] internal List<InvokeTimer> invokes = new List<InvokeTimer>();

		internal class InvokeTimer { public string name; public float at; }

		internal override void OnAwake() { Engine.Call(this, "Awake", null); }
		internal override void OnEnabled() { Engine.Call(this, "OnEnable", null); }
		internal override void OnDisabled() { Engine.Call(this, "OnDisable", null); }

		public static void print(object message) { Debug.Log(message); }

		/// <summary>
		/// A name with no such method is dropped silently when it falls due in this stub; Unity
		/// logs that the method couldn't be called.
		/// </summary>
		public void Invoke(string methodName, float time) { invokes.Add(new InvokeTimer { name = methodName, at = Time.time + time }); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, value != null);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			Coroutine co = Begin((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value }));
			co.name = methodName;
			return co;
		}
		// Stops the coroutines started by that name.
		public void StopCoroutine(string methodName) { foreach (Coroutine c in coroutines) if (c.name == methodName) c.done = true; }
		Coroutine Begin(IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = this };
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			co.Step();
			return co;
		}
		internal void StopAllCoroutines() { foreach (Coroutine c in coroutines) c.done = true; coroutines.Clear(); }
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Level loads are immediate: always done.
	public class AsyncOperation { }

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal string name;
		internal MonoBehaviour owner;
		internal bool done;
		internal object wait;
		internal float resumeAt;
		internal int frame = -1;

		internal bool Ready
		{
			get
			{
				if (done || frame == Time.frameCount) return false;
				if (wait is WaitForSeconds) return Time.time >= resumeAt;
				if (wait is Coroutine) return ((Coroutine)wait).done;
				return true;
			}
		}

		internal void Step()
		{
			frame = Time.frameCount;
			try
			{
				if (routine == null || !routine.MoveNext()) { done = true; return; }
			}
			catch (Exception e)
			{
				Debug.LogError(e.ToString());
				done = true;
				return;
			}
			wait = routine.Current;
			if (wait is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)wait).seconds;
			else if (wait is IEnumerator) wait = owner.StartCoroutine((IEnumerator)wait);
		}
	}

	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	// AddComponent adds the required components first.
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
}
