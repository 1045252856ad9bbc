/*
 * Throws a grenade when a second finger touches the screen. Update aims at that touch and calls
 * ThrowGrenade, which drives a three-state machine (Idle, ThrowPrepared, Throwing) through timed
 * animation callbacks on the player animation. The prep animation's callback calls ThrowPrepared.
 * Its throw callback spawns the release effect, launches a ballistic shell along the aimed ray and
 * plays the return animation, whose callback sets the state back to Idle. On the shell's first
 * collision, a detonation effect spawns and OnKilled is called on nearby health owners. A kill
 * also resets the state to Idle.
 */
using UnityEngine;

public class PlayersGrenade : MonoBehaviour 
{
	public enum GrenadeThrowState {Idle, ThrowPrepared, Throwing}

	public Camera cam;

	public float prepareThrowTime;

	public BallisticShellParameters grenade;

	public string grenadeReleaseNodeName;
	Transform grenadeReleaseNode;

	public PlayerAnimation playerAnimation;

	public LayerMask ShootableLayers;
	
	public AudioClip grenadePrepSound;

	public AudioClip grenadeThrowSound;
	
	public int maxDistance;
	
	GrenadeThrowState state;
	
	Ray throwRay;
	
	Transform dynamicBin;
	
	void Awake()
	{
		// The release node is required, so Awake throws when no child of that name exists rather
		// than leaving later throws without a spawn point.
		grenadeReleaseNode = transform.FindChild(grenadeReleaseNodeName);
		if(grenadeReleaseNode == null)
		{
			throw new UnityException("Failed to find " + grenadeReleaseNodeName);
		}
		
		// Spawned grenades are parented here; an object named DynamicBin must exist in the scene.
		dynamicBin = GameObject.Find("DynamicBin").transform;
	}
	
	void CalculateNadeTarget(Vector3 screenPoint)
	{
		Ray ray = cam.ScreenPointToRay(screenPoint);
		RaycastHit hit;
		
		// When the screen ray hits a shootable layer, the throw ray is rebuilt from the release
		// node toward that hit point; with no hit, the camera ray is kept as it is.
		if(Physics.Raycast(ray, out hit, Mathf.Infinity, ShootableLayers))
		{
			ray = new Ray(grenadeReleaseNode.position, hit.point - grenadeReleaseNode.position);
		}
		
		throwRay = ray;
		DebugExtension.DebugWireSphere(ray.origin, Color.white, radius: 10f, duration: 5f);
	}
	
	void ReleaseGrenade()
	{
		GameObject grenadeInstance = Instantiate(grenade.shell, grenadeReleaseNode.position, grenadeReleaseNode.transform.rotation) as GameObject;		
		Shootable shootableComponent = grenadeInstance.GetComponent<Shootable>();
		
		grenadeInstance.transform.parent = dynamicBin;
		
		shootableComponent.bulletRoot = grenade.bulletRoot;
		// The bulletRoot from the shared parameters is moved under this grenade instance.
		shootableComponent.bulletRoot.transform.parent = shootableComponent.transform;
		shootableComponent.isGrenade = true;
		
		Ballistic ballistic = grenadeInstance.GetComponent<Ballistic>();

		// The target is maxDistance along the throw ray, not the hit point itself; with
		// maxDistance 30 it aims 30 units from the ray origin.
		ballistic.SetTargetPosition(throwRay.GetPoint(maxDistance));
		ballistic.predefined = true;
		ballistic.predefinedForce = grenade.force;
		ballistic.predefinedUp = grenade.up;
		
		TrailRenderer[] trailRenderers = ballistic.GetComponentsInChildren<TrailRenderer>();
		
		foreach(TrailRenderer trailRenderer in trailRenderers)
		{
			trailRenderer.castShadows = trailRenderer.receiveShadows = false;
		}
		
		// Add callbacks
		ballistic.OnFirstCollisionEvent += delegate(Collision collision)
		{
			// The effect is offset against the contact normal by the above-ground distance and
			// given a random yaw.
			Instantiate(grenade.grenadeDetonateEffect, ballistic._transform.position - collision.contacts[0].normal* grenade.grenadeDetnateAboveGround, Quaternion.AngleAxis(Random.Range(0f, 360f), Vector3.up));
			
			// Every collider within 5 units on the bullet collision layer has its parent's Health
			// killed.
			Collider[] overlappingColliders = Physics.OverlapSphere(ballistic._transform.position, 5);
			foreach(Collider overlappingCollider in overlappingColliders)
			{
				if(overlappingCollider.gameObject.layer == Layers.BulletCollisionLayer)
				{
					overlappingCollider.transform.parent.GetComponent<Health>().OnKilled();
				}
			}
		};
	}
	
	void ThrowPrepared()
	{
		
		// State moves to Throwing before the throw plays, so ThrowGrenade keeps ignoring input
		// until GrenadeThrowOver sets it back to Idle.
		state = GrenadeThrowState.Throwing;
		playerAnimation.PlayTimedAnimation(2, grenade.throwAnimation.clip.name, delegate(object parameter)
		{
			InGameSFX.play2DEffect(grenadeThrowSound);
			Instantiate(grenade.grenadeReleaseEffect, grenadeReleaseNode.position, grenadeReleaseNode.rotation);
			
			ReleaseGrenade();
			
			playerAnimation.PlayGrenadeReturn(GrenadeThrowOver);
			
		}
		, 0.35f
		);
		
		playerAnimation.SetGrenadeThrown();
		
	}
	
	void ThrowGrenade()
	{
		// Update calls this on every frame while two fingers are down, so only the Idle check
		// keeps it to one throw per cycle.
		if(state == GrenadeThrowState.Idle)
		{
			state = GrenadeThrowState.ThrowPrepared;
			playerAnimation.PlayTimedAnimation(2, grenade.throwPrepAnimation.clip.name, ThrowPrepared, 0.12f);
		}
	}
	
	void GrenadeThrowOver()
	{
		state = GrenadeThrowState.Idle;
	}
	
	void Update()
	{
		if(Input.touchCount >= 2)
		{
			// Touch index 1 is the second finger, so the first finger does not aim the grenade.
			CalculateNadeTarget(Input.touches[1].position);
			ThrowGrenade();
		}
	}
	
	public void SpawnGrenade()
	{
	}
	
	void OnEnable()
	{
		PlayerController.onKill += OnKill;
	}
	
	void OnKill(bool gameOver)
	{
		state = GrenadeThrowState.Idle;
	}
	
	void OnPlayerMovementStateChange(PlayerMovement.MovementState state)
	{		
		if(state == PlayerMovement.MovementState.RemoteMount)
		{
			SwapBackToGun();
		}
	}
	
	void SwapBackToGun()
	{
		GameObject model = playerAnimation.gameObject;
		// The clip is refilled to capacity and the weapon enabled before the model shows either
		// the teddy or the gun, chosen by the NukeObject flag on the animation object.
		PlayerWeapon.playerWeapon.bulletsInClip = PlayerWeapon.playerWeapon.bulletCapacity;
		PlayerWeapon.weaponEnabled = true;
		if(model.GetComponent<NukeObject>().nukeObject)
		{
			playerAnimation.ShowTeddy();
		}
		else
		{
			playerAnimation.ShowGun();
		}
	}
}
