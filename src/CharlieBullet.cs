/*
 * Defines the contract for projectiles and an enemy bullet that leads a moving target. The bullet
 * is either pushed by force or ends with a timed path animation, and the player can shoot it back.
 * ShootAt must run first: it sets the difficulty-scaled speed, the aim and the predicted flight
 * time that Update relies on. OnShot arrives through the Shootable that Awake registers with, and
 * it turns the bullet onto the player bullet layer along the shooter's heading. OnCollisionEnter
 * explodes it on the player. Removal always goes through AutoPool after releasing any danger
 * effect.
 */
using UnityEngine;

public abstract class Bullet : MonoBehaviour {
	public abstract float GetSpeed();
	public abstract void ShootAt(Vector3 targetPosition, Vector3 targetVelocity, PlayerMovement playerMovement);
}

public partial class CharlieBullet : Bullet {
	
	#region Variables
	
	public float speed = 0;
	public float lifeTime = 10.0f;
	public float timeToPlayer = 0.5f;
	public GameObject collisionEffect;
	public Transform effectSpawn;
	public Collider bulletCollider;
	
	private GameObject dangerEffect;
	private Animation dangerAnimation;
	private FollowXYZ dangerFollow;
	
	private float lifeTimer = 0.0f;
	
	/// <summary>
	/// Reciprocal of predictedFlightTime, cached so Update multiplies instead of dividing.
	/// </summary>
	private float inversePredictedFlightTime = 0.0f;
	private float predictedFlightTime = 0.0f;
	private float predictedFlightTimeLeft = 0.0f;
	
	public LayerMask bulletDeflectionLayer;
	private int deflectionLayer;
	
	public bool deflectable = true;
	public bool explodeOnShot = false;
	
	
	public GameObject deflectionCallout;
	public GameObject interceptionCallout;

	private int defaultLayer;
		
	public float deflectionTimer = 0.2f;
	private float deflectTime;
	
	public AnimationClip flightPathAnimation;
		
	public bool dieAtEndOfFlightTime;
	public Rigidbody rigidbodyNode;
	
	public Animation animationNode;
	
	/// <summary>
	/// Static, so beeps from all bullets share one spacing instead of each bullet beeping on its
	/// own schedule.
	/// </summary>
	private static float lastTimeWarningBeep = 0.0f;
	public float warningBeepTimeDecay = 0.5f;
	public float warningBeepTime = 0.6f;
	public bool warningBeeps;
	private float beepDelay;
	/// <summary>
	/// Floor for warningBeepTime as it shrinks after each beep.
	/// </summary>
	private float minBeepTime = 0.1f;
	
	private float adjustedSpeed;
	
	private bool destroyed;
	
	private PlayerMovement playerMovement;
	
	#endregion
	
	#region Event Handlers
	
	void Awake()
	{
		// Layer indexes are looked up once; OnShot moves the bullet to deflectionLayer.
		deflectionLayer = LayerMask.NameToLayer("PlayerBullet");
		defaultLayer = LayerMask.NameToLayer("CharlieBullet");
		
		Shootable shootable = GetComponent<Shootable>();
		shootable.AddListener(gameObject);
	}
	
	public override void ShootAt(Vector3 targetPosition, Vector3 targetVelocity, PlayerMovement _playerMovement)
	{
		playerMovement = _playerMovement;
		
		adjustedSpeed = speed * DifficultySettings.Instance.GameSpeedMultiplier();
		
		Vector3 goingToTargetPosition = (targetPosition - transform.position).normalized;
		// Keeps only the part of the target velocity across the line of sight, removing the part
		// along it with a dot product. Example: with the target straight ahead on +Z and moving at
		// (2,0,3), the perpendicular part is (2,0,0).
		Vector3 perpendicularTargetVelocity = targetVelocity - goingToTargetPosition * Vector3.Dot(goingToTargetPosition, targetVelocity);
		// Leads the aim by that sideways motion over timeToPlayer seconds. With 0.5 s, the aim
		// point above shifts 1 unit along X.
		Vector3 shootDirection = targetPosition - transform.position + perpendicularTargetVelocity * timeToPlayer;
		
		transform.rotation = Quaternion.LookRotation(shootDirection.normalized);
		
		// Uses straight-line distance to the target at the adjusted speed; 20 units at speed 40
		// gives 0.5 s.
		predictedFlightTime = (targetPosition - transform.position).magnitude / adjustedSpeed;
		inversePredictedFlightTime = 1.0f / predictedFlightTime;
		predictedFlightTimeLeft = predictedFlightTime;
		
		if(flightPathAnimation != null)
		{  animationNode[ flightPathAnimation.name ].speed = flightPathAnimation.length / predictedFlightTime;
		    animationNode.CrossFade(flightPathAnimation.name, 0.1f);
		}
	}
	
	/// <summary>
	/// Links a warning effect that follows this bullet. DestroyDangerEffect later detaches it and
	/// lets its animation finish.
	/// </summary>
	public void SetDangerEffect( GameObject dangerEffect )
	{
		this.dangerEffect = dangerEffect;
		dangerAnimation = dangerEffect.GetComponentInChildren<Animation>();
		dangerFollow = dangerEffect.GetComponentInChildren<FollowXYZ>();
		
		if(dangerFollow != null)
		{
			dangerFollow.target = this.gameObject;
		}
	}
	
	void Update()
	{
		var deltaTime = Time.deltaTime;
	    lifeTimer += deltaTime;
		
		if(dangerFollow != null)
		{
			dangerFollow.target = gameObject;
		}
		
		if(!dieAtEndOfFlightTime)
		{
			// Force-driven bullets are pushed along their local forward axis every frame by the
			// adjusted speed.
			rigidbodyNode.AddRelativeForce( new Vector3(0.0f , 0.0f, adjustedSpeed) );
		}
		else
		{
			predictedFlightTimeLeft -= deltaTime;
			// Fraction of the predicted flight that has passed: 0 at launch, 1 when the time runs
			// out.
			var flightPathFraction = (predictedFlightTime - predictedFlightTimeLeft) * inversePredictedFlightTime;
			
			if(predictedFlightTimeLeft < 0.0f)
			{
				DestroyAll();
			}
			else
			if(flightPathFraction > 1.1f)
			{
				DestroyAll();
			}
		}

		// destroyed is set only by Explode, and it stops the beep and lifetime checks from then
		// on.
		if(destroyed) return;

		// Unscaled time keeps beep spacing steady during slow motion.
		if(Time.unscaledTime > lastTimeWarningBeep + beepDelay)
		{
			if(warningBeeps)
			{
				SafeAudio.PlayOneShot(this.transform.parent.GetComponentInChildren<GoAway>().audio, GoAway.beep, 1.0f);
			    beepDelay = warningBeepTime;
				lastTimeWarningBeep = Time.unscaledTime;
				// With 0.6 and a decay of 0.5, the first beep is immediate, the next comes 0.6 s
				// later and the rest every 0.1 s.
				warningBeepTime = Mathf.Max(minBeepTime, warningBeepTime - warningBeepTimeDecay);
			}
		}
		
		// Every bullet is removed after lifeTime seconds, whichever flight mode it uses.
		if(lifeTimer > lifeTime)
		{
			DestroyAll();
		}
	}
	
	void SpawnCollisionEffect()
	{
		if(collisionEffect != null)
		{
			Instantiate(collisionEffect,  effectSpawn.position, effectSpawn.rotation);
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision == null) return;
		if(collision.collider == null) return;
		if(collision.collider.gameObject == null) return;

		// Turns the hit object's layer into a single bit so it can be tested against the mask.
		int collisionMask = 1 << (collision.gameObject.layer);

		// Only a collider tagged Player on a layer in bulletDeflectionLayer makes the bullet
		// explode.
		if((collisionMask & bulletDeflectionLayer.value) >0)
		{	
			if(collision.collider.gameObject.tag == "Player")
			{
				Explode();
				DestroyAll();
			}
		}
	}

	/// <summary>
	/// Detaches the effect so it survives the bullet's removal, shrinks it to a quarter scale,
	/// plays its animation and destroys it 0.03 s after the clip ends. An effect without an
	/// Animation is left as it is.
	/// </summary>
	void DestroyDangerEffect()
	{
		if(dangerEffect != null)
		{
			dangerAnimation = dangerEffect.GetComponentInChildren<Animation>();
			
			if(dangerAnimation != null)
			{	
				dangerEffect.transform.parent = null;
				
				dangerEffect.transform.localScale = Vector3.one * 0.25f;
				dangerAnimation.Play();
				
				GameObject.Destroy(dangerEffect, dangerAnimation.clip.length + 0.03f);
			}
		}
	}
	
	void DestroyAll()
	{	
		if(dangerEffect)
		{
			DestroyDangerEffect();
		}
		
		AutoPool.AutoDestroy(gameObject);
	}
	
	void DestroyBullet()
	{
		if(dangerEffect)
		{
			DestroyDangerEffect();
		}
		
		AutoPool.AutoDestroy(gameObject);
	}
	
	public void OnEndOfLevelAutoPool()
	{
		DestroyAll();
	}	
	
	/// <summary>
	/// Only a deflectable bullet reacts. The first accepted shot clears deflectable, so later shots
	/// are ignored. explodeOnShot is checked inside the same branch, so such a bullet explodes on
	/// that first shot.
	/// </summary>
	public void OnShot(Shootable.OnShotParameters shotParameters)
	{
		if(deflectable)
		{
			if(Time.time > deflectTime)
			{
				this.SpawnCallout(this.deflectionCallout);
				SoundEffectManager.BulletDeflect(this.transform.position);
				
				PedometerAcheivements.successfulDeflects ++;
				
				gameObject.layer = deflectionLayer;
				transform.rotation = shotParameters.fireShootable.transform.rotation;
				deflectable = false;
				deflectTime = Time.time + deflectionTimer;
			}
			
			if(explodeOnShot)
			{
				if(dangerEffect)
				{
					DestroyDangerEffect();
				}
				
				Explode();
			}
		}
	}
	
	/// <summary>
	/// Moves the existing callout object to the bullet and turns it to the bullet's yaw minus 90
	/// degrees, ignoring pitch and roll.
	/// </summary>
	private void SpawnCallout( GameObject callout )
	{
		if(callout != null)
		{
			Vector3 rotation = gameObject.transform.eulerAngles;        
			Quaternion calloutRotation = Quaternion.Euler( 0.0f, rotation.y - 90.0f, 0.0f );
			
			callout.transform.position = transform.position;    
			callout.transform.rotation = calloutRotation;

		}
	}
	#endregion
}

public partial class CharlieBullet
{
	public override float GetSpeed()
	{
		return speed;
	}
	
	/// <summary>
	/// Marks the bullet destroyed so Update stops beeping, spawns the impact effect at effectSpawn
	/// and hands the object to the pool.
	/// </summary>
	void Explode()
	{
		destroyed = true;
		SpawnCollisionEffect();
		DestroyBullet();
	}
}
