/*
 * Holds a target transform with a focus time, centre offset and zoom; SetTarget replaces all four
 * together.
 */
using UnityEngine;

public class TempFocus : MonoBehaviour
{
	public Transform target;
	public float focusTime;
	public Vector3 centreModifier;
	public float zoom;
	
	public void SetTarget(Transform target, float focusTime, Vector3 centreModifier, float zoom)
	{
		this.target = target;
		this.focusTime = focusTime;
		this.centreModifier = centreModifier;
		this.zoom = zoom;
	}
}
