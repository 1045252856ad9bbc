/*
 * Holds a gun's tuning, animations and ammo. Initialise fills the clip to ammoCapacity and makes
 * this gun the one PlayerWeapon points to; ConsumeAmmo then takes bullets from the clip.
 * LocalShootRayHitInfo records one shot's endpoints and casts the shot again when asked.
 */
using UnityEngine;

public class PlayerGun : MonoBehaviour
{
	public enum WeaponType
	{
		Generic,
		Shotgun,
		/// <summary>
		/// Its value, 2, equals the number of members before it.
		/// </summary>
		NumTypes
	}
	
	public enum WeaponSubtype
	{
		Untyped,
		Normal,
		Miss,
		Heart
	}
	
	public class LocalShootRayHitInfo
	{
		public Vector3 startingPoint;
		public Vector3 bulletRoot;
		public Vector3 Normal;
		public Vector3 rayDirection;
		public bool hitWasValid;
		public WeaponSubtype weaponSubtype = WeaponSubtype.Normal;
		
		/**The hit found again along the shot, from the starting point to the bullet root*/
		public RaycastHit Hit()
		{
			RaycastHit hit;
			// The 0.01 margin keeps a surface lying exactly at bulletRoot inside the cast, and
			// mask -1 tests every layer. With no hit, the default RaycastHit is returned, whose
			// collider is null.
			Physics.Raycast(new Ray(startingPoint, bulletRoot - startingPoint), out hit, Vector3.Distance(startingPoint, bulletRoot) + 0.01f, -1);
			return hit;
		}
	}
	
	public static System.Action<Equipment> onEquippedPrefabChanged;
	
	public WeaponType weaponType;
	public AccuracyCounter accuracyCounter;
	public GameObject bulletShell;
	
	public Animation recoilAnimation;
	public Animation recoilDetailAnimation;
	public AnimationClip aimRotationAnimation;
	public AnimationClip aimRotationPitchAnimation;
	public AnimationClip reloadAnimation;
	public AnimationClip respawnAnimation;
	public AnimationClip simpleFireAnimation;
	public AudioClip readySound;
	public AudioClip reloadSound;
	
	public float aimTime;
	public bool autoReload;
	public float bulletRadiusCharlie;
	public float secondaryBulletRadiusCharlie;
	public int bulletsPerShot = 1;
	public float damagePerShot = 1f;
	public float forceScale = 1f;
	public float range = 100f;
	public bool firstShotLock;
	public bool powerWeapon;
	public Vector3 powerWeaponBonusDamage;
	public Vector3 powerWeaponForce;
	public float timeSinceShot;
	
	public int ammoCapacity;
	public int bulletsInClip;
	
	public int bulletCapacity
	{
		get { return ammoCapacity; }
	}
	
	public void Initialise(PlayerShooting playerShooting)
	{
		bulletsInClip = ammoCapacity;
		// The gun initialised last is the one PlayerWeapon refers to.
		PlayerWeapon.playerWeapon = this;
	}
	
	public void ConsumeAmmo(int amount)
	{
		// There is no floor here: taking more than is left makes bulletsInClip negative.
		bulletsInClip -= amount;
	}
}
