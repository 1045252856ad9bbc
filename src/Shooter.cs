/*
 * Holds a shooter's spread and gives aim directions jittered around its forward direction.
 */
using UnityEngine;

public class Shooter : MonoBehaviour
{
	public enum WeaponType
	{
		Pistol,
		Spray,
		Sniper,
		Power
	}
	
	public float spread;
	
	public void Fire()
	{
	}
	
	public Vector3 CalculateSpreadDirection()
	{
		// The offsets are on the world x and y axes, each up to ±spread. For example, with spread
		// 0.1 facing +z, (0.05, −0.1, 1) is normalized.
		return (transform.forward + new Vector3(Random.Range(-spread, spread), Random.Range(-spread, spread), 0f)).normalized;
	}
}
