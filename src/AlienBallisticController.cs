/*
 * Spawns a ball from ballPrefab at the spawn position, pointed along the line from there to the
 * target.
 */
using UnityEngine;

public class AlienBallisticController : MonoBehaviour
{
	public GameObject ballPrefab;
	
	public void ShootBall(Vector3 target, Vector3 spawnPosition, PlayerGun.WeaponSubtype weaponSubtype)
	{
		Instantiate(ballPrefab, spawnPosition, Quaternion.LookRotation(target - spawnPosition));
	}
}
