using UnityEngine;

public static class SingleUniversalFocus
{
	/**Offset from the object's position to the point the camera should centre on*/
	public static Vector3 CentreModifier(GameObject target)
	{
		return Vector3.zero;
	}
}
