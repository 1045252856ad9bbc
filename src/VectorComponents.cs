/*
 * Tracks whether the object carrying a drawn vector line is on screen, for three variants of that
 * line. Each component owns a RefInt number and writes true or false into the shared
 * Vector3Array.bounds slot at that index as Unity reports renderer visibility; the Always variant
 * never writes. OnDestroy sets the destroyed flag and calls m_objectNumber.Destroy(), so later
 * callbacks leave the table alone.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Vectrosity/VisibilityControl")]
public class VisibilityControl : MonoBehaviour {
	
	RefInt m_objectNumber = new RefInt();
	
	VectorLine vectorLine;
	bool destroyed;
	
	/// <summary>
	/// Mirrors the line's active state into enabled; with makeBounds, adds a BoxCollider sized from
	/// line.GetBounds().
	/// </summary>
	public void Setup (VectorLine line, bool makeBounds) {
		vectorLine = line;
		enabled = vectorLine.active;
		if (makeBounds) gameObject.AddComponent<BoxCollider>().size = line.GetBounds();
	}

	void OnBecameVisible () {
		if (!destroyed) Vector3Array.bounds[m_objectNumber.Value] = true;
	}

	void OnBecameInvisible () {
		if (!destroyed) Vector3Array.bounds[m_objectNumber.Value] = false;
	}
	
	/// <summary>
	/// The flag is set before the number is destroyed, so the visibility callbacks check it first.
	/// </summary>
	void OnDestroy () {
		destroyed = true;
		m_objectNumber.Destroy();
	}
}


[AddComponentMenu("Vectrosity/VisibilityControlAlways")]
public class VisibilityControlAlways : MonoBehaviour {
	
	RefInt m_objectNumber = new RefInt();
	
	VectorLine vectorLine;
	bool destroyed;
	
	public void Setup (VectorLine line) {
		vectorLine = line;
		enabled = vectorLine.active;
	}

	void OnDestroy () {
		destroyed = true;
		m_objectNumber.Destroy();
	}
}

[AddComponentMenu("Vectrosity/VisibilityControlStatic")]
public partial class VisibilityControlStatic : MonoBehaviour {
	
	RefInt m_objectNumber = new RefInt();
	
	VectorLine vectorLine;
	bool destroyed;
	
	public void Setup (VectorLine line, bool makeBounds) {
		vectorLine = line;
		enabled = vectorLine.active;
		if (makeBounds) gameObject.AddComponent<BoxCollider>().size = line.GetBounds();
	}

	/// <summary>
	/// Besides marking the slot visible, starts the MakeVisible coroutine.
	/// </summary>
	void OnBecameVisible () {
		if (!destroyed) {
			Vector3Array.bounds[m_objectNumber.Value] = true;
			StartCoroutine(MakeVisible());
		}
	}

	void OnBecameInvisible () {
		if (!destroyed) Vector3Array.bounds[m_objectNumber.Value] = false;
	}
	
	void OnDestroy () {
		destroyed = true;
		m_objectNumber.Destroy();
	}
	
	/// <summary>
	/// Shows the line from the frame after the object comes into view.
	/// </summary>
	IEnumerator MakeVisible () {
		yield return null;
		vectorLine.active = true;
	}
}
