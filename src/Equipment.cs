/*
 * Plain data holder for the currently equipped gun prefab.
 */
using UnityEngine;

public class Equipment
{
	public GameObject equippedGunPrefab;
}
