/*
 * Times a projectile from the moment it fires: it waits launchDelay, then flies for flightTime.
 * With the defaults, firing at 10 s ends the launch wait at 11 s and the flight at 14 s.
 */
using UnityEngine;

public class BallisticProjectile : MonoBehaviour
{
	public float flightTime = 3f;
	public float launchDelay = 1f;
	public Transform spawnPoint;
	
	float fireTime;
	
	public bool Fired { get; private set; }
	
	public bool LaunchDelayOver
	{
		get { return Fired && Time.time >= fireTime + launchDelay; }
	}
	
	public bool FlightTimeOver
	{
		get { return Fired && Time.time >= fireTime + launchDelay + flightTime; }
	}
	
	public void Fire()
	{
		Fired = true;
		fireTime = Time.time;
	}
	
	public void Fire(Vector3 target, bool instant)
	{
		Fire();
		if(instant)
		{
			// Moving the fire time back by launchDelay skips the launch wait, so LaunchDelayOver
			// is true at once.
			fireTime -= launchDelay;
		}
	}
}
