// Stand-in for the Unity engine's Transform: a parent/child hierarchy with local position, rotation and
// scale, and the world-space conversions the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		[NonSerialized] Transform _parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return _parent; } set { SetParent(value, true); } }
		internal void SetParent(Transform p, bool worldPositionStays)
		{
			for (Transform t = p; t != null; t = t._parent) if (t == this) return; // no cycles
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (_parent != null) _parent.children.Remove(this);
			_parent = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			Engine.Sync(gameObject);
		}
		internal void Unlink() { if (_parent != null) _parent.children.Remove(this); _parent = null; }
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		public Transform root { get { Transform t = this; while (t._parent != null) t = t._parent; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }

		public Vector3 position
		{
			get { return _parent != null ? _parent.TransformPoint(localPosition) : localPosition; }
			set { localPosition = _parent != null ? _parent.InverseTransformPoint(value) : value; }
		}
		public Quaternion rotation
		{
			get { return _parent != null ? _parent.rotation * localRotation : localRotation; }
			set { localRotation = _parent != null ? Quaternion.Inverse(_parent.rotation) * value : value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		/// <summary>
		/// Multiplies the scales axis by axis and ignores every parent's rotation, so under a
		/// rotated parent with unequal scales it can differ from Unity's lossyScale, which Unity
		/// takes from the full world matrix.
		/// </summary>
		internal Vector3 lossyScale { get { return _parent != null ? Vector3.Scale(_parent.lossyScale, localScale) : localScale; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return _parent != null ? _parent.TransformPoint(local) : local;
		}
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = Quaternion.Inverse(localRotation) * ((_parent != null ? _parent.InverseTransformPoint(p) : p) - localPosition);
			return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
		}
		internal Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		// In the transform's own space, as Unity does by default.
		public void Translate(Vector3 translation) { position += TransformDirection(translation); }
	}
}
