/*
 * Moves a projectile in a straight line at a fixed speed toward a target and reports its first
 * collision through an event. Launch sets up state and velocity, with LaunchSpecific as the hook
 * for subclasses, and can advance a shot fired slightly in the past. Impact lets only the first
 * collision through; a predefined projectile instead gets a fixed forward and upward velocity in
 * Start.
 */
using UnityEngine;

public class Ballistic : MonoBehaviour
{
	public float speed = 2000f;
	public GameObject explosionEffect = null;
	
	protected float launchTime;
	protected float flightTime;
	protected int launchFrame;
	
	protected bool launched;
	
	protected bool fullCollisionOn = false;
	
	public LayerMask rocketLaunchLayer;
	public LayerMask rocketFullCollisionLayer;
	
	public float fullCollisionBufferTime = 0.1f;
	
	protected int launchCollisionLayer;
	protected int fullCollisionLayer;
	
	protected bool canExplode = true;
	
	public int sprayId = -1;
	public PlayerGun.WeaponType weaponType = PlayerGun.WeaponType.NumTypes;
	
	protected Shootable shootableTarget;

    protected float inverseSpeedDefault;
    protected float inverseSpeed;
    protected float inverseFlightTime;
	
	protected bool bonusBulletsActive = false;
	protected bool autoPickupCoins = false;
	
	protected bool jumped = false;
	
	protected void Awake()
	{
		launchCollisionLayer = LayerMask.NameToLayer("Default");
		fullCollisionLayer = LayerMask.NameToLayer("DieProjectiles");
	}
	
	public void Launch(Vector3 target, Shootable shootable, int newSprayId, PlayerGun.WeaponType newWeaponType, PlayerShooting playerShooting, float timeSinceLaunch, bool newAutoPickupCoins, bool isJumping)
	{
		bonusBulletsActive = playerShooting.IsBonusBulletsOn();
		autoPickupCoins = newAutoPickupCoins;
		jumped = isJumping;
				
		sprayId = newSprayId;
		weaponType = newWeaponType;
		shootableTarget = shootable;
		
		// Runs before speed and the transform are read, so a subclass that turns or moves the
		// object here changes the flight time and velocity below.
		LaunchSpecific(target, newSprayId, newWeaponType);
		
		inverseSpeedDefault = 1f / speed;
		
		// A target 1000 units away at speed 2000 gives 0.5 s and an inverseFlightTime of 2; a
		// target at the launch point gives 0 and an infinite inverse.
		flightTime = Vector3.Distance(transform.position, target) / speed;
		
		inverseSpeed = 1f / speed;
	    inverseFlightTime = 1f / flightTime;
		
		launchFrame = Main.FrameCounter;
		
		rigidbody.useGravity = false;
		rigidbody.velocity = transform.forward * speed;
		
		// A late launch is moved forward by the distance it would already have covered, and
		// launchTime below is backdated by the same time.
		if (timeSinceLaunch > 0f)
		{
			transform.position += rigidbody.velocity * timeSinceLaunch;
		}
		
		launchTime = Main.GameTime - timeSinceLaunch;
		
		gameObject.layer = launchCollisionLayer;
		
		collider.isTrigger = true;
		
		launched = true;
	}
		
	protected virtual void LaunchSpecific(Vector3 target, int newSprayId, PlayerGun.WeaponType newWeaponType)
	{
	}
	
	void OnCollisionEnter(Collision collision)
	{
		Impact(collision);
	}
	
	protected virtual void Impact(Collision collision)
	{
		if(!canExplode)
		{
			return;
		}
		// Cleared before the event is raised, so every later collision returns early.
		canExplode = false;
		
		if(OnFirstCollisionEvent != null)
		{
			OnFirstCollisionEvent(collision);
		}
	}
	
	public event System.Action<Collision> OnFirstCollisionEvent;
	
	/**Launched with predefinedForce towards the target and predefinedUp upwards instead of by Launch*/
	public bool predefined;
	public float predefinedForce;
	public float predefinedUp;
	
	public Transform _transform
	{
		get { return transform; }
	}
	
	public void SetTargetPosition(Vector3 target)
	{
		transform.rotation = Quaternion.LookRotation(target - transform.position);
	}
	
	void Start()
	{
		if(predefined)
		{
			rigidbody.velocity = transform.forward * predefinedForce + Vector3.up * predefinedUp;
		}
	}
}
