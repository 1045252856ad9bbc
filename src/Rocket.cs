/*
 * A Ballistic subclass that holds flight-noise and seeking settings; its LaunchSpecific override,
 * seeking update and FixedUpdate have empty bodies.
 */
using UnityEngine;

public class Rocket : Ballistic 
{	
	public float maxFlightCrazyness;
	
	public float minFlightCrazyness;
	
	public float CrazynessAmplitudeX;
	public float CrazynessAmplitudeY;
	
	float yNoise;
	float xNoise;

	public bool explodeOnTarget;
	
	bool seeking = false;
	
	bool predictPositionOnShoot = false;

	protected override void LaunchSpecific(Vector3 target, int newSprayId, PlayerGun.WeaponType newWeaponType)
	{
		
	}
	
	void UpdateSeekableVariables()
	{	
	}
	
	void FixedUpdate()
	{		
		return;
	}

}
