/*
 * Re-parents objects under the scene object named "DynamicBin". That object is looked up by name
 * on every access, so it must exist.
 */
using UnityEngine;

public static class DynamicBin
{
	public static Transform TemporaryTransform
	{
		get { return GameObject.Find("DynamicBin").transform; }
	}
	
	public static void Refresh(GameObject target)
	{
		target.transform.parent = TemporaryTransform;
	}
}
