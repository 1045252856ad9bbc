// Stand-ins for third-party packages the scripts use: iTween (ScaleFrom really tweens the scale and sends
// its oncomplete message), Vectrosity's VectorLine / Vector3Array / RefInt, the debug drawing extension
// (draws nothing), the CRC helper's types and the iCloud plugin's document type.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	// Sets the scale to args["scale"] at once, then tweens it back to the object's own scale over time
	// seconds after "delay", and then sends "oncomplete" with "oncompleteparams" to "oncompletetarget".
	public static void ScaleFrom(GameObject target, float time, Hashtable args)
	{
		if (target == null) { Debug.LogError("iTween: no target to tween"); return; }
		ScaleTween tween = target.AddComponent<ScaleTween>();
		tween.to = target.transform.localScale;
		tween.from = args["scale"] is Vector3 ? (Vector3)args["scale"] : tween.to;
		tween.time = time;
		tween.delay = args["delay"] != null ? System.Convert.ToSingle(args["delay"]) : 0f;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompleteparams = args["oncompleteparams"];
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
		target.transform.localScale = tween.from;
	}

	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (ScaleTween tween in target.GetComponents<ScaleTween>()) { tween.enabled = false; Object.Destroy(tween); }
	}

	internal class ScaleTween : MonoBehaviour
	{
		internal Vector3 from, to;
		internal float time, delay, elapsed;
		internal string oncomplete;
		internal object oncompleteparams;
		internal GameObject oncompletetarget;

		void Update()
		{
			elapsed += Time.deltaTime;
			if (elapsed < delay) return;
			float k = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
			transform.localScale = Vector3.Lerp(from, to, k);
			if (k < 1f) return;
			enabled = false;
			Destroy(this);
			if (oncomplete != null && oncompletetarget != null)
				oncompletetarget.SendMessage(oncomplete, oncompleteparams, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class VectorLine
{
	Vector3[] points3;
	public bool active = true;

	public VectorLine(Vector3[] points3) { this.points3 = points3; }

	// The size of the box around the line's points.
	public Vector3 GetBounds()
	{
		if (points3 == null || points3.Length == 0) return Vector3.zero;
		Vector3 min = points3[0], max = points3[0];
		foreach (Vector3 p in points3) { min = Vector3.Min(min, p); max = Vector3.Max(max, p); }
		return max - min;
	}
}

// The visibility flag of every drawn line, by RefInt number.
public static class Vector3Array
{
	public static List<bool> bounds = new List<bool>();
}

public class RefInt
{
	static Stack<int> free = new Stack<int>();
	int value;
	bool destroyed;

	public RefInt()
	{
		if (free.Count > 0) { value = free.Pop(); Vector3Array.bounds[value] = false; }
		else { value = Vector3Array.bounds.Count; Vector3Array.bounds.Add(false); }
	}

	public int Value { get { return value; } }
	public void Destroy() { if (!destroyed) { destroyed = true; free.Push(value); } }
}

public static class DebugExtension
{
	public static void DebugWireSphere(Vector3 position, Color color, float radius = 1f, float duration = 0f, bool depthTest = true) { }
	public static void DebugArrow(Vector3 position, Vector3 direction, float duration = 0f, bool depthTest = true) { }
	public static void DebugArrow(Vector3 position, Vector3 direction, Color color, float duration = 0f, bool depthTest = true) { }
	public static void DebugPoint(Vector3 position, float scale = 1f, float duration = 0f, bool depthTest = true) { }
}

public class CRCTool
{
	public enum CRCCode { CRC16, CRC32 }
}

public class iCloudManager
{
	public class iCloudDocument { }
}
