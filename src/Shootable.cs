/*
 * Turns a shot on this object into damage. Shot sends an OnShot message to each registered
 * listener, builds a Health.OnDamagedParameters from the shot, and starts a coroutine. The
 * coroutine optionally waits by distance, damages the Health on this object or else one found in a
 * parent, and then adds the rounded damage to the combo counter. Initialise caches those Health
 * references and ComboCounter.instance; Start calls it, and Shot calls it too if a hit arrives
 * first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Shootable : MonoBehaviour {

	public enum VictomType {
		Generic,
		Head,
		Hat
	}

	/// <summary>
	/// Shot data handed to every listener and used to build the damage record; damage defaults to 1
	/// and sprayID to -1.
	/// </summary>
	public class OnShotParameters {
		/// <summary>
		/// Divided by explosiveDamageMaxDistance to scale the explosion delay; it is read only when
		/// explosionDamageDelay is above zero.
		/// </summary>
		public float disatance;
		
		public float damage = 1f;
		
		public bool countAccuracy = false;
		public bool countedAccuracy = false;
		
		public Health.DamageType damageType = Health.DamageType.Generic;
		
		public int sprayID = -1;
		
		public bool chainReaction = false;
		
		public PlayerGun.WeaponType weaponType = PlayerGun.WeaponType.Generic;
		public int shotPower = 1;
		public bool autoPickupCoins = false;
		public bool jumping = false;
		public bool running = false;
		
		public bool bonusBulletsActive = false;
		
		public ShotType shotType = ShotType.Instant;
		public Shootable fireShootable;
	}
	
	public enum ShotType {
		Instant,
		Projectile,
		BarrelAward,
		BarrelDynamic
	}
	
	public enum ShootableType {
		Alien,
		Destructible,
		Shield,
		Unshootable
	}
	
	public class ShootableParameters {
		public float damagePoints;
		public Vector3 impact;
		public Vector3 impactPoint;
		public Vector3 shotDirection;
		public Collider sourceCollider;
		public Health sourceHealth;
		public Transform sourceTransform;
	}
	
	// params
	public GameObject hitEffect = null;
	private float hitEffectFowardOffset;

	public GameObject screenHitEffect;
	public GameObject aliveScreenHitEffect;
	public AudioClip hitSound;
	public bool countInCombo = true;
	public bool countTowardsAccuracy = true;
	public float additionComboTime = 0.5f;
	public float damageMultiplier = 1f;
	/// <summary>
	/// When above zero, damage waits this many seconds times distance / explosiveDamageMaxDistance,
	/// clamped to 0..1. Example: distance 3 with max 6 and delay 1 waits 0.5 s.
	/// </summary>
	public float explosionDamageDelay = 0f;
	public float explosiveDamageMaxDistance = 6f;
	public bool useBulletForce = false;
	public float shootableDelay = 0f;
	public LayerMask delayedLayer;
	public VictomType victomType = VictomType.Generic;
	public Rigidbody rigidbodyNode;
	public bool predictPositionOnShoot = false;
	public bool seekable = true;
	public bool immuneToPowerShots;
	public ShootableType shootableType = ShootableType.Alien;
	public GameObject screenBulletCollisionPrefab;
	public Vector3 screenHitDirection;
	public GameObject bulletRoot;
	public bool isGrenade;
	public bool isSecondary;
	public string onShotInstantAnimationStateName;
	public string onShotBallisticAnimationStateName;
	public string onBulletCollisionAnimationStateName;

	// internal vars
	private int shootableDelayedLayer;
	private int defaultLayer;
	private Health cachedHealth;
	protected ComboCounter comboCounter;
	protected AccuracyCounter accuracyCounter;
	private Health.OnDamagedParameters damageParameters;
	private Health parentHealth;
	
	private bool solidObject;

	// caching
	protected bool initialised;
	private bool firstEnable = true;
	/// <summary>
	/// Objects sent OnShot on each hit; AddListener keeps the entries unique.
	/// </summary>
	private List<GameObject> listeners = new List<GameObject>();
	
	public virtual void Initialise() { 
		cachedHealth = GetComponent<Health>();
		// GetComponentInParent also checks this object itself, so when it has a Health both fields
		// hold the same one; the coroutine tries cachedHealth first.
		parentHealth = GetComponentInParent<Health>();
		// TallyCombo skips combo work whenever this is null.
		comboCounter = ComboCounter.instance;
		initialised = true;
	}
	
	private void Start() {
		Initialise();
	}
	
	public void AddListener(GameObject listener) {
		if (!listeners.Contains(listener)) {
			listeners.Add(listener);
		}
	}
	
	private void OnEnable() {
	}
	
	// For when character is hidden
	private void SetDefaultLayer() {
	}
	
	public void TallyCombo(float damage) {
		// Both countInCombo and a cached counter are required. additionComboTime is added once per
		// hit whatever the damage.
		if (countInCombo && comboCounter != null) {
			comboCounter.AddCombo(damage);
			comboCounter.AddComboTime(additionComboTime);
		}
	}

	public virtual void Shot(OnShotParameters parameters) {
		// Covers hits that arrive before Start has run.
		if (!initialised) {
			Initialise();
		}
		
		// Iterates over a copy, so a listener that changes the list during SendMessage cannot
		// disturb the loop; destroyed listeners compare equal to null and are skipped.
		foreach (GameObject listener in listeners.ToArray()) {
			if (listener != null) {
				listener.SendMessage("OnShot", parameters, SendMessageOptions.DontRequireReceiver);
			}
		}
		
		damageParameters = new Health.OnDamagedParameters();
		damageParameters.damage = parameters.damage * damageMultiplier;
		// inputValue is the raw shot damage cut to an int, taken before damageMultiplier: damage
		// 2.7 with multiplier 3 gives damage 8.1 and inputValue 2.
		damageParameters.inputValue = (int)parameters.damage;
		// A chain reaction marks the damage Explosive; otherwise it is Normal.
		damageParameters.damageCategory = parameters.chainReaction ? Health.Category.Explosive : Health.Category.Normal;
		// Power takes precedence: any shotPower above 1 reports Power, otherwise a shotgun reports
		// Spray and every other weapon Pistol.
		damageParameters.weaponType = parameters.shotPower > 1 ? Shooter.WeaponType.Power : (parameters.weaponType == PlayerGun.WeaponType.Shotgun ? Shooter.WeaponType.Spray : Shooter.WeaponType.Pistol);
		damageParameters.shotType = parameters.shotType;
		damageParameters.hitPart = name;
		damageParameters.recentBulletSprayId = parameters.sprayID;
		// StartCoroutine needs this GameObject to be active, so hits on an inactive object do not
		// reach the damage step.
		StartCoroutine(SendDamageMessage(damageParameters, parameters));
	}
	
	private IEnumerator SendDamageMessage(Health.OnDamagedParameters parameters, OnShotParameters shotParameters) {
		// For explosive weapons add a delay
		if (explosionDamageDelay > 0f) {
			// Calculate time based on distance
			float normalisedDistanceWeight = Mathf.Clamp01(shotParameters.disatance / explosiveDamageMaxDistance);
			
			// Wait
			yield return new WaitForSeconds(normalisedDistanceWeight * explosionDamageDelay);
		}
		
		// With neither Health present, no damage is applied but the combo is still tallied.
		if (cachedHealth != null) {
			cachedHealth.Damage(parameters);
		} else if (parentHealth != null) {
			parentHealth.Damage(parameters);
		}
		
		// Tally the combo (after damage so any combo-killing effects after that)
		// Rounded so that floating point errors don't over inflate excess damage
		TallyCombo(Mathf.Round(parameters.damage));
	}
}
