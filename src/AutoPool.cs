/*
 * Passes the object to UnityPool.Destroy rather than destroying it here.
 */
using UnityEngine;

public static class AutoPool
{
	public static void AutoDestroy(GameObject target)
	{
		UnityPool.Destroy(target);
	}
}
