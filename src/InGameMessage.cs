/*
 * Spawns a copy of a message object at a position, with no rotation.
 */
using UnityEngine;

public static class InGameMessage
{
	public static GameObject Spawn(GameObject message, Vector3 position)
	{
		return (GameObject)Object.Instantiate(message, position, Quaternion.identity);
	}
}
