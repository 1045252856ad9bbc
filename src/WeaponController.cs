/*
 * Hands out the object PlayerControl.GetInstance returns, as the player position object.
 */
using UnityEngine;

public static class WeaponController
{
	public static GameObject GetCurrentPlayerPositionObject()
	{
		return PlayerControl.GetInstance();
	}
}
