/*
 * Spawns a copy of shotEffect at the shield's position and rotation.
 */
using UnityEngine;

public class Shield : MonoBehaviour
{
	public GameObject shotEffect;
	
	public void ShotEffect()
	{
		Instantiate(shotEffect, transform.position, transform.rotation);
	}
}
