/*
 * Finds the hero by its scene name, Hero; null when no object has that name.
 */
using UnityEngine;

public static class PlayerControl
{
	public static GameObject GetInstance()
	{
		return GameObject.Find("Hero");
	}
}
