/*
 * Spawns a prefab through UnityPool at the origin, unrotated, without a parent.
 */
using UnityEngine;

public static class InstanceCache
{
	public static GameObject GetCharlie(GameObject prefab)
	{
		return UnityPool.Spawn(prefab, Vector3.zero, Quaternion.identity, null);
	}
}
