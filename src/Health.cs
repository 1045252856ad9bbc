/*
 * Tracks hit points and tells registered listener objects what happens, using SendMessage. Awake
 * fills hit points to the maximum. Damage subtracts, records the hit and sends "OnDamaged"; the
 * hit that ends its life also sends "OnKill". OnKilled forces that kill without any damage. A
 * player's instant shot goes through OnShotInstantInternal, which counts accuracy and hands the
 * shot to the Shootable that was hit. It remembers that Shootable and the hit point so OnHitEffect
 * can spawn the matching effect later.
 */
using UnityEngine;
using System.Collections.Generic;

public class Health : MonoBehaviour
{
	public enum Category
	{
		Normal,
		Explosive
	}
	
	public enum DamageType
	{
		Generic,
		Normal
	}
	
	/// <summary>
	/// The details of one hit; Damage fills in death, and listeners receive this object with
	/// "OnDamaged".
	/// </summary>
	public class OnDamagedParameters
	{
		public float damage;
		/**The damage asked for, before the shootable's multiplier*/
		public int inputValue;
		public Category damageCategory;
		public Shooter.WeaponType weaponType;
		public Shootable.ShotType shotType;
		public string hitPart;
		public int recentBulletSprayId;
		public bool death;
	}
	
	public float maxHitPoints = 1f;
	public float hitPoints;
	public OnDamagedParameters lastHit = new OnDamagedParameters();
	
	/// <summary>
	/// AddListener keeps the list free of duplicates.
	/// </summary>
	List<GameObject> listeners = new List<GameObject>();
	Shootable lastShotShootable;
	Vector3 lastShotPoint;
	
	public bool Alive
	{
		// Exactly zero hit points counts as dead.
		get { return hitPoints > 0f; }
	}
	
	public float curHealth
	{
		get { return hitPoints; }
	}
	
	void Awake()
	{
		hitPoints = maxHitPoints;
	}
	
	public void AddListener(GameObject listener)
	{
		if(!listeners.Contains(listener))
		{
			listeners.Add(listener);
		}
	}
	
	public void RemoveListener(GameObject listener)
	{
		listeners.Remove(listener);
	}
	
	void SendToListeners(string message, object value)
	{
		// Looping over a copy lets a listener add or remove listeners during the send. Destroyed
		// listeners are skipped but stay in the list.
		foreach(GameObject listener in listeners.ToArray())
		{
			if(listener != null)
			{
				listener.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public void Damage(OnDamagedParameters parameters)
	{
		// A dead Health ignores damage, so OnKill is sent only once per life. For example, with 1
		// hit point a 1.5 hit leaves -0.5 and kills; the next hit returns here.
		if(!Alive)
		{
			return;
		}
		
		hitPoints -= parameters.damage;
		parameters.death = !Alive;
		// lastHit keeps the caller's own object, not a copy.
		lastHit = parameters;
		SendToListeners("OnDamaged", parameters);
		
		if(parameters.death)
		{
			OnKill(null, false);
		}
	}
	
	/// <summary>
	/// Only sends "OnKill" with gameOver; hitPoints stay as they are, so calling this from outside
	/// does not make Alive false.
	/// </summary>
	public void OnKill(Shootable.ShootableParameters parameters, bool gameOver)
	{
		SendToListeners("OnKill", gameOver);
	}
	
	public void OnKilled()
	{
		if(!Alive)
		{
			return;
		}
		// The forced kill sends "OnKill" but not "OnDamaged".
		hitPoints = 0f;
		OnKill(null, false);
	}
	
	public void OnShotInstantInternal(RaycastHit hitInfo, Vector3 origin, AccuracyCounter accuracyCounter, PlayerGun.WeaponType weaponType, PlayerGun.WeaponSubtype weaponSubtype)
	{
		bool wasAccurate;
		// Short form: zero screen position, time and force, every flag false, and the accuracy
		// result thrown away.
		OnShotInstantInternal(hitInfo, origin, accuracyCounter, weaponType, weaponSubtype, Vector3.zero, 0f, 0f, false, false, false, out wasAccurate);
	}
	
	/**A player's instant shot, fired as the shootable of this Health (ShootInstantRay finds the Health from it): counts
	 * its accuracy and passes it to the shootable that was hit*/
	public void OnShotInstantInternal(RaycastHit hitInfo, Vector3 origin, AccuracyCounter accuracyCounter, PlayerGun.WeaponType weaponType, PlayerGun.WeaponSubtype weaponSubtype, Vector3 screenHitPosition, float timeSinceShot, float force, bool autoPickupCoins, bool jumped, bool bonusShot, out bool wasAccurate)
	{
		Shootable shootable = hitInfo.collider != null ? hitInfo.collider.GetComponent<Shootable>() : null;
		if(shootable == null)
		{
			// Falls back to the first Shootable among the children. One of the two must exist,
			// because countTowardsAccuracy is read below.
			shootable = GetComponentInChildren<Shootable>();
		}
		
		// A shot is accurate only while this Health is alive and the subtype is not Miss.
		wasAccurate = Alive && weaponSubtype != PlayerGun.WeaponSubtype.Miss;
		
		Shootable.OnShotParameters parameters = new Shootable.OnShotParameters();
		parameters.disatance = Vector3.Distance(origin, hitInfo.point);
		parameters.weaponType = weaponType;
		parameters.autoPickupCoins = autoPickupCoins;
		parameters.jumping = jumped;
		parameters.bonusBulletsActive = bonusShot;
		parameters.countAccuracy = shootable.countTowardsAccuracy;
		// fireShootable is always the child Shootable, even when the collider's own Shootable
		// takes the shot.
		parameters.fireShootable = GetComponentInChildren<Shootable>();
		
		// For a counted shootable, every shot adds a shot and each accurate one also adds a hit.
		// Three shots with one Miss give 3 shots and 2 hits.
		if(parameters.countAccuracy)
		{
			accuracyCounter.AddShot();
			if(wasAccurate)
			{
				accuracyCounter.AddHit();
			}
			parameters.countedAccuracy = true;
		}
		
		// Kept for OnHitEffect, which spawns the effect later.
		lastShotShootable = shootable;
		lastShotPoint = hitInfo.point;
		shootable.Shot(parameters);
	}
	
	public void OnHitEffect(PlayerGun.WeaponType weaponType)
	{
		// Does nothing before the first shot, or when the Shootable that was hit has no hitEffect.
		if(lastShotShootable != null && lastShotShootable.hitEffect != null)
		{
			Instantiate(lastShotShootable.hitEffect, lastShotPoint, Quaternion.identity);
		}
	}
}
