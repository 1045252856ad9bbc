using UnityEngine;
using System.Collections;

public class Shootable : MonoBehaviour {

	public enum VictomType {
		Generic,
		Head,
		Hat
	}

	public class OnShotParameters {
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
	
	public virtual void Initialise() { 
	}
	
	private void Start() {
	}
	
	private void OnEnable() {
	}
	
	// For when character is hidden
	private void SetDefaultLayer() {
	}
	
	public void TallyCombo(float damage) {
	}

	public virtual void Shot(OnShotParameters parameters) {
	}
	
	private IEnumerator SendDamageMessage(Health.OnDamagedParameters parameters, OnShotParameters shotParameters) {
		// For explosive weapons add a delay
		if (explosionDamageDelay > 0f) {
			// Calculate time based on distance
			float normalisedDistanceWeight = Mathf.Clamp01(shotParameters.disatance / explosiveDamageMaxDistance);
			
			// Wait
			yield return new WaitForSeconds(normalisedDistanceWeight * explosionDamageDelay);
		}
		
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
