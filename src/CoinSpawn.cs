/*
 * Holds the launch velocity for spawned coins and declares a per-frame update and an index-based
 * pickup.
 */
using UnityEngine;

public class CoinSpawn : MonoBehaviour
{
	public float spawnVelocity;
	
	void Update()
	{
	}
	
	private void AutoPickup(int index)
	{
	}
}
