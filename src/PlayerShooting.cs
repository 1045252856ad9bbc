using UnityEngine;
using System.Collections.Generic;
public partial class PlayerShooting : MonoBehaviour, UISpawner.PostLoadMessage
{
	/**Reference to the camera*/ 
	public Camera cam;
	/**Layer mask of which shootable layers we can hit*/ 
	public LayerMask playerShootableLayers;
	/**Charlie layers*/
	public LayerMask charlieLayers;
	/**NO Auto aim Charlie layers */
	public LayerMask noAutoAimCharlieLayers;
	/** Layers that will stop our bullets*/
	public LayerMask dangerBulletLayers;
	public float bulletRadiusCharlie;
	/** Bullet radius that is modified based on the platform. Use for all bullet radius calculations*/
	float platformCorrectedBulletRadius;
	public float autoAimRadiusIPadModifier;
	public float autoAimRadiusPCModifier;
	public float secondaryBulletRadiusCharlie;
	/**The throwing force that is applied to shells when we shoot*/
	public float bulletForce;
	/**The upwards force that is applied to shells when we shoot*/
	public float upForce;
	/**The amount of time after jumping we cannot do an autofire, even if we are grounded*/
	public float jumpBlockTime;

	/**Starting gun prefab*/
	public GameObject startingGun;
	/**Shall we use this starting gun*/
	public bool useStartingGun;

	/**Default gun prefab*/
	public GameObject defaultGun;
	
	/**How long until we can actually fire again, so the ironsights animation is of a desired length.*/
	public float aimTime;
	
	/**Flags whether we auto reload after an aim*/
	public bool autoReload;
	public bool overrideAimTimeWithAnimationLength;

	public string gunAttachNodeName;

	public string muzzleFlashMaterialRendererName;

	/**Text to flash when reloading.*/
	public string infoMessageReloadText;
	/**Text to show when out of ammo.*/
	public string infoMessageOutOfAmmoText;
	
	public bool activated = false;
	/**How much the spread effect the outer ball position on the slingshot toy*/
	public float spreadFactor;

	/**This animation is played on the 'model' node when firing*/
	public	 AnimationClip recoilDetailAnimation;

	/**The animation node with the temporary recoil and aim recoil animations on them*/
	public Animation recoilAnimationNode;
	
	/**The animation that rotates the gun to the correct position*/
	public AnimationClip aimRotationAnimation;
	public AnimationClip aimRotationPitchAnimation;
	
	public BulletTracerAnchor bulletTracerAnchor;
	
	public AnimationClip[] blockingAnimation;
	
	
	/**The pitch (rotation on x axis) we are trying to achieve*/
	float pitchTarget = 0.5f;
	/**The Yaw (rotation on y axis) we are trying to achieve*/
	float yawTarget = 0.5f;
	/**Reference to pitch velocity - saved so unity can smooth this out*/
	float pitchVelocity;
	/**Reference to yaw velocity*/
	float yawVelocity;
	
	public float aimBlendTime = 0.2f;
	bool jumpingPenalty;
	bool jumping;
	public struct RayPair
	{
		public Ray aimRay;
		public Ray shotRay;
		public RayPair(Ray aimRay, Ray shotRay)
		{
			this.aimRay = aimRay;
			this.shotRay = shotRay;
		}
	}
	
	/**Used to track sprays - each spray has an ID, then we know which bullets we have seen already
	 during this spray. It isn't too important to track hit markers otherwise as animations and sounds
	 do not play when we collide - just the decals.*/
	int sprayID;
	
	/*Used to provide a prompt if we are out of ammo.*/
	InfoMessage infoMessage;
	
	Renderer muzzleFlashMaterialRenderer;
	
	Transform gunAttachNode;
	Transform GunAttachNode
	{
		set 
		{
			gunAttachNode = value;
		}
	}

	
	bool reloading = false;

	ComboCounter comboCounter;
	AccuracyCounter accuracyCounter;
	PCCustomCursor pcCursor;
	
	PlayerGun currentGun;
	Health health;
	bool pauseReload;
	bool initialised;
	AnimationState aimRecoilAnimationState;
	AnimationState aimRotationPitchAnimationState;
	public PlayerAnimation playerAnimation;
	public bool bonusBulletsActive;
	public float heroTimeSpreadFactor;
	bool heroTimeActive;
	float spread;
	GameObject screenHitEffect;
	PlayerMovement playerMovement;
	GameObject currentGunPrefab;
	List<RaycastHit> charlieHitsList;
	List<RaycastHit> rayHitsList;
	
	public void ActivateBonusBullets()
	{
		playerAnimation.StartBonusBullets();
		StartBonusBulletEffects();
	}
	void StartBonusBulletEffects()
	{
		if(bonusBulletsActive)
		{
			return;
		}
		
		bonusBulletsActive = true;
		
		StartBlink(pcBarShells.gameObject.animation, bonusShoot1, true);
		
		StartBlink(pcCrosshair.animation, bonusShoot2, false);
		
		StartBlink(gunIcon.animation, bonusShoot2, false);
	}
	public void DeactivateBonusBullets()
	{
		heroTimeActive = false;
		bonusBulletsActive = false;
		
		ResetBlink(pcBarShells.gameObject.animation);
		ResetBlink(pcCrosshair.animation);
		
		ResetBlink(hudBarShellsAnimation);
		ResetBlink(hudCrosshairAnimation);
		
		ResetBlink(gunIcon.animation);
	}
	public void ActivateHeroTime()
	{
		StartBonusBulletEffects();
		heroTimeActive = true;
	}
	public void DeactivateHeroTime()
	{
		DeactivateBonusBullets();
	}
	public void SetActivated(bool activated)
	{
		this.activated = activated;
	}
	public void HideGun()
	{
		GetComponent<Renderer>().enabled = false;
		
		Transform child;
		for(int i = 0; i < transform.childCount; i++)
		{
			child = transform.GetChild(i);
			if(child != pcCrosshair.transform)
			{
				Renderer childRenderer = child.GetComponent<Renderer>();
				if(childRenderer != null)
				{
					childRenderer.enabled = false;
				}
			}
		}
	}
	public void ShowGun()
	{
		GetComponent<Renderer>().enabled = true;
		
		Transform child;
		for(int i = 0; i < transform.childCount; i++)
		{
			child = transform.GetChild(i);
			if(child != pcCrosshair.transform)
			{
				Renderer childRenderer = child.GetComponent<Renderer>();
				if(childRenderer != null)
				{
					childRenderer.enabled = true;
				}
			}
		}
	}
	/** Delegated from current player gun. This is more intuitive.*/
	public void InitialiseGun(GameObject newGun)
	{
		if(newGun != currentGunPrefab)
		{
			foreach(var aTransform in transform)
			{
				var aSelfTransform = aTransform as Transform;
				
				if(aSelfTransform.name != gunCrosshair && aSelfTransform.name != infoMessage.infoText && aSelfTransform.name != "InfoMessage")
				{
					Destroy(aSelfTransform.gameObject);
				}
				
			}
		}
		
		var gunObject = Instantiate(newGun, player.transform.position, player.transform.rotation) as GameObject;
		
		gunObject.name = gunObject.name.Replace("(Clone)","");
		gunObject.transform.parent = transform;
		PlayerGun gun = gunObject.GetComponent<PlayerGun>();
		gun.Initialise(this);
		animation.AddClip(gun.recoilAnimation.clip, gun.recoilAnimation.name);
		bulletRadiusCharlie = gun.bulletRadiusCharlie;
		secondaryBulletRadiusCharlie = gun.secondaryBulletRadiusCharlie;
		platformCorrectedBulletRadius = isAutoPlatform ? bulletRadiusCharlie / 100f * autoAimRadiusIPadModifier : bulletRadiusCharlie / 100f * autoAimRadiusPCModifier;
		
		recoilAnimationNode.AddClip(gun.recoilDetailAnimation.clip, gun.recoilDetailAnimation.clip.name);
		recoilDetailAnimation = gun.recoilDetailAnimation.clip;
		
		aimRecoilAnimationState = recoilAnimationNode[gun.recoilDetailAnimation.clip.name];
		aimRecoilAnimationState.layer = 2;
		aimRecoilAnimationState.normalizedTime = 1f;

		accuracyCounter = gun.accuracyCounter;
		
		recoilAnimationNode.AddClip(gun.aimRotationAnimation, gun.aimRotationAnimation.name);
		aimRotationAnimation = gun.aimRotationAnimation;
		
		aimTime = gun.aimTime;
		autoReload = gun.autoReload;
		
		recoilAnimationNode.AddClip(gun.aimRotationPitchAnimation, gun.aimRotationPitchAnimation.name);
		aimRotationPitchAnimation = gun.aimRotationPitchAnimation;
		
		aimRotationPitchAnimationState = recoilAnimationNode[gun.aimRotationPitchAnimation.name];
		
		aimTime = gun.aimTime;
		autoReload = gun.autoReload;
		
		currentGun = gun;
		currentGunPrefab = newGun;
						
		recoilAnimationNode[aimRotationAnimation.name].layer = 2;		
		recoilAnimationNode[aimRotationPitchAnimation.name].layer = 2;		
		
		recoilAnimationNode[aimRotationPitchAnimation.name].normalizedTime = 1f;
		
	}
	
	void Awake()
	{
		playerMovement = GetComponent<PlayerMovement>();
		infoMessage = GetComponentInChildren<InfoMessage>();
	}
	
	void OnDestroy()
	{
	}
	
	public void OnPostLoad()
	{
	}
	
	public void Initialise()
	{
	}
	
	/**
	 * Use this to shoot a ballistic object. Has been simplified to only use these parameters for testing
	 * purposes
	 */	
	public void ShootInstantRay(RaycastHit hitInfo, Ray ray, Shootable shootable, int shotCount, GameObject bulletTracer, float damage, float weaponForce, PlayerGun.WeaponType weaponType, Vector3 origin, GameObject screenHitEffect, Vector3 screenHitPosition, float timeSinceShot, bool autoPickupCoins, bool jumped, bool bonusShot, out bool wasAccurate)
	{
		Health health = shootable.GetComponentInParent<Health>();
		
		bool hitWasValid = (health == null || health.Alive);
		
		// If we hit something and we're not shooting in our facing direction (e.g. we're firing backwards), flip the gun around so that the bullet points coming out of the gun match the direction we hit
		if(hitInfo.distance > 0 && Vector3.Dot(ray.GetPoint(hitInfo.distance) - ray.origin, transform.forward) < 0)
		{
			transform.parent.eulerAngles += new Vector3(0, -180, 0);
			UpdateAimState(true); // Will calculate pitch and yaw again
			UpdateAnimationState(true); // Will update the animation state
		}
		
		PlayerGun.WeaponSubtype weaponSubtype = hitWasValid ? PlayerGun.WeaponSubtype.Normal : PlayerGun.WeaponSubtype.Miss;
		
		if(screenHitEffect != null)
		{
			GameObject temporaryScreenSpaceObj = Instantiate(screenHitEffect, screenHitPosition, Quaternion.identity) as GameObject;
			temporaryScreenSpaceObj.transform.parent = DynamicBin.TemporaryTransform;
			temporaryScreenSpaceObj.transform.localPosition = new Vector3(-temporaryScreenSpaceObj.transform.localPosition.x, -temporaryScreenSpaceObj.transform.localPosition.y, temporaryScreenSpaceObj.transform.localPosition.z); 
		}
		
		wasAccurate = hitWasValid;
		if(health != null)
		{
			health.OnShotInstantInternal(hitInfo, origin, accuracyCounter, weaponType, weaponSubtype, screenHitPosition, timeSinceShot, Mathf.Max(weaponForce, 2000), autoPickupCoins, jumped, bonusShot, out wasAccurate);
		}
		
		if(hitWasValid && health != null)
		{
			health.OnHitEffect(weaponType);
		}
	}
	
	void ShootInstantBallistic(RaycastHit hitInfo, Shootable shootable, GameObject bulletTracer, PlayerGun.WeaponType weaponType, Vector3 origin)
	{
		PlayerGun.WeaponSubtype weaponSubtype = PlayerGun.WeaponSubtype.Normal;
		
		Health health = shootable.GetComponentInParent<Health>();
		if(hitInfo.distance == 0.0f)
		{
			weaponSubtype = PlayerGun.WeaponSubtype.Miss;
		}
		
		health.OnShotInstantInternal(hitInfo, origin, accuracyCounter, weaponType, weaponSubtype);
	}
	
	/**Shoots a ballistic shootable
	 * 
	 * */
	void ShootBallistic(Vector3 ballisticTarget, Shootable shootable)
	{
	}
	
	void ShootBullet(Vector3 ballisticTarget, Shootable shootable)
	{
	}

	public void GetRayHitsList(ref List<RaycastHit> rayHitsList, ref float bestGuessDistance, Ray ray, float length, float autoAimRadius, float spread, bool powerWeapon)
	{		
		RaycastHit charlieRayHit;
		bool charlieHit;
		charlieHit = Physics.SphereCast(ray, autoAimRadius, out charlieRayHit, length, charlie ? charlieLayers : noAutoAimCharlieLayers);
		RaycastHit[] rayHits = Physics.RaycastAll(ray, length, powerWeapon ? playerShootableLayers : playerShootableLayers & ~Layers.RemoteMountLayer);
		if(rayHits.Length == 0)
		{
			// Nothing hit: a blank hit at the full length, so any auto-aim hit is nearer
			rayHits = new RaycastHit[1];
			rayHits[0].distance = length;
		}
		if(charlieHit && (secondaryAutoShot || ( charlie && charlieRayHit.distance < rayHits[0].distance )) && !Physics.Raycast(ray, length, dangerBulletLayers)  && charlieRayHit.collider.GetComponent<Shootable>() != null  && charlieRayHit.collider.GetComponent<Shootable>().shootableType == Shootable.ShootableType.Alien  )
		{
			//Check secondary target
			float charlieSecondaryRadius = secondaryAutoShot ? secondaryBulletRadiusCharlie : secondaryBulletRadiusCharlie * 2;
			secondaryAutoShot = false;
			bool charlieSecondaryHit;
			RaycastHit charlieSecondaryRayHit;
			Ray secondaryRay = new Ray();
			bool spreadRay = sprayID <= 2 || spread >= 0.1;
			charlieSecondaryHit = Physics.SphereCast(ray, charlieSecondaryRadius , out charlieSecondaryRayHit, length, charlieLayers);
			if(charlieSecondaryHit)
			{
				if(spreadRay)
				{
					if(charlieSecondaryRayHit.collider.gameObject != charlieRayHit.collider.gameObject || charlieRayHit.distance != charlieSecondaryRayHit.distance)
					{
						RaycastHit blankHit = new RaycastHit();
						RaycastHit tempRayHit = new RaycastHit();
						rayHits = System.Array.FindAll(rayHits, result => result.collider != null && result.collider.gameObject == charlieSecondaryRayHit.collider.gameObject);
						if(rayHits.Length == 0)
						{
							Vector3 secondaryVector = charlieSecondaryRayHit.point - ray.origin;
							secondaryRay = new Ray(ray.origin, secondaryVector.normalized);
							Physics.Raycast(secondaryRay, out tempRayHit, length, playerShootableLayers & ~Layers.RemoteMountLayer);
							rayHitsList = new List<RaycastHit>() {tempRayHit, charlieRayHit, charlieSecondaryRayHit} ;
							secondaryAutoShot = true;	
						}
						else
						{
							rayHitsList = new List<RaycastHit>() {rayHits[0], blankHit, charlieSecondaryRayHit} ;
							secondaryAutoShot = true;		
						}
					}
					else
					{
						rayHitsList = new List<RaycastHit>() {rayHits[0],charlieRayHit} ;
						if (rayHits[0].collider != null)
						{
							bestGuessDistance = rayHits[0].distance;
						}
						return;	
					}
				}
				else
				{
					if(charlieSecondaryRayHit.collider.gameObject != charlieRayHit.collider.gameObject || charlieRayHit.distance != charlieSecondaryRayHit.distance)
					{
						RaycastHit blankHit = new RaycastHit();				
						rayHitsList = new List<RaycastHit>() {charlieRayHit, blankHit, charlieSecondaryRayHit} ;
						secondaryAutoShot = true;		
					}
					else
					{
						rayHitsList = new List<RaycastHit>() {rayHits[0],charlieRayHit} ;
						if (rayHits[0].collider != null)
						{
							bestGuessDistance = rayHits[0].distance;
						}
						return;
					}		
				}
			}
			else
			{
				RaycastHit blankHit = new RaycastHit();
				rayHitsList = new List<RaycastHit>() {rayHits[0], blankHit, charlieSecondaryRayHit} ;
				secondaryAutoShot = true;		
			}
			if(charlieRayHit.collider.GetComponent<Shootable>().shootableType == Shootable.ShootableType.Alien && charlie)
			{
				DebugExtension.DebugWireSphere(ray.origin, Color.white, platformCorrectedBulletRadius, 5);
				DebugExtension.DebugWireSphere(charlieRayHit.point, Color.blue, secondaryBulletRadiusCharlie, 5);
			    DebugExtension.DebugWireSphere(charlieSecondaryRayHit.point, Color.red, secondaryBulletRadiusCharlie, 5);
				if(charlieSecondaryHit && (charlieSecondaryRayHit.collider.gameObject != charlieRayHit.collider.gameObject || charlieRayHit.distance != charlieSecondaryRayHit.distance))
				{
					if(!spreadRay)
						DebugExtension.DebugArrow(ray.origin, secondaryRay.direction * length);
					else
						DebugExtension.DebugArrow(ray.origin, ray.direction * length, Color.blue);
				}
			}
		}
		else
		{
			secondaryAutoShot = false;
			rayHitsList = new List<RaycastHit>() {rayHits[0]} ;
			if (rayHits[0].collider != null)
			{
				bestGuessDistance = rayHits[0].distance;
			}
		}
	}

	/**Fires the actual gun*/
	private void Fire()
	{
		// The assumption here is that we will not be firing while rotating our base attachment
		// parent, although its possible that in some use cases we may need to force this at a
		// minimum in order to get reticle recentering when in the air (i.e. when doing an
		// in-air aim).
		if(!reloading && !rotatingBaseAttachmentParent)
		{
			if(!jumping)
			{	
				ShootRays(GetCorrectRay());
			}
	
			playerMovement.notPulled = false; // If we fire we do not want to be pulled in any direction at the moment
		}
		
		if(HotSpotIndicator.CurrentHotSpotIndicator != null)
		{
			HotSpotIndicator.CurrentHotSpotIndicator.ShotFired();
		}
	}
	
	/**Creates the bullet holes and bullet prefabs */
	void ShootRays(Ray aimRay)
	{
		shooter.Fire();
		Transform cameraTransform = cam.transform;
		
		//Used to make sure we don't spawn bullets from inside the player model if the player is moving
		Vector3 spawnFromPlayerTransform = new Vector3(cameraTransform.right.x * gunAttachNode.position.x, 0f, cameraTransform.right.z * gunAttachNode.position.x);
		Vector3 bulletOrigin = gunAttachNode.position - spawnFromPlayerTransform - new Vector3(0, 0.15f, 0);
		 
		//This is used to create a vector that is our aim, but we check if that is the way we're going
		PlayerGun.WeaponType weaponType = currentGun.weaponType;
		PlayerGun.WeaponSubtype bonusWeaponSubtype = weaponType == PlayerGun.WeaponType.Shotgun ? PlayerGun.WeaponSubtype.Untyped : PlayerGun.WeaponSubtype.Heart;
		
		bool canAutoLock = bonusBulletsActive && weaponType != PlayerGun.WeaponType.Shotgun;
		float localForce = currentGun.forceScale * bulletForce;
		
		// If we are in hero time, allow for the current spread factor, otherwise use half of it
		float spread = this.spread * (heroTimeActive ? heroTimeSpreadFactor : (bonusBulletsActive ? heroTimeSpreadFactor * 0.5f : 1f));
		
		PlayerGun.LocalShootRayHitInfo[] passedHitInfo = currentGun.bulletsPerShot == 1 ? new PlayerGun.LocalShootRayHitInfo[1] : new PlayerGun.LocalShootRayHitInfo[2];

		Vector3 spawnPoint;

		bool hitWasScreenTypeShootable = false;

		float bestGuessDistance = currentGun.range;

		List<RaycastHit> rayHitsList = new List<RaycastHit>();
		GetRayHitsList(ref rayHitsList, ref bestGuessDistance, aimRay, currentGun.range, platformCorrectedBulletRadius, spread, currentGun.powerWeapon);
		if (rayHitsList.Count == 0)
		{
			//turn to shooting behind
			Vector3 vectorToCentre = new Vector3(charlieLayers.value & 1 << charlieHit.collider.gameObject.layer, charlieLayers.value, charlieLayers.value) - aimRay.origin;
			aimRay = new Ray(aimRay.origin, vectorToCentre);
			GetRayHitsList(ref rayHitsList, ref bestGuessDistance, aimRay, currentGun.range, platformCorrectedBulletRadius, spread, currentGun.powerWeapon);
			gunAttachNode.eulerAngles += new Vector3(0,180,0);
		}

		for(int i = 0; i < Mathf.Min(currentGun.bulletsPerShot, rayHitsList.Count); i++)
		{
			spawnPoint = bulletOrigin + cameraTransform.forward*0.9f;

			localForce = currentGun.forceScale * bulletForce;
		
			// If we are in hero time, allow for the current spread factor, otherwise use the same as off-hero time (i.e. as locked-on as we would be off hero time)
			if(spread == 0) spread = 2;
			
			bool hitWasValid = false;
			
			float validHitDistance = 0;			
			
			RaycastHit rayHit;
			bool rayHitSuccess = false;
			
			rayHit = rayHitsList[i];
			
			Shootable shootable;
			
			// Determine which type of shootable this was, if any
			if(rayHitsList.Count > 1)
			{
				DebugExtension.DebugPoint(rayHit.point,0.2f,5);
				if(i == rayHitsList.Count - 1)
				{
					continue;
				}
				else
				{
					shootable = rayHitsList[i + 1].collider != null ? rayHitsList[i + 1].collider.GetComponent<Shootable>() : null;
				}
			}
			else
			{
				shootable = rayHit.collider != null ? rayHit.collider.GetComponent<Shootable>() : null;
			}
			
			if(rayHit.distance != 0 && shootable)
			{
				switch(shootable.shootableType)
				{
				case Shootable.ShootableType.Alien:
					validHitDistance = Vector3.Distance(aimRay.origin, rayHit.point);
					hitWasValid = true;
					break;
				case Shootable.ShootableType.Shield:
					shootable.GetComponent<Shield>().ShotEffect();
					break;
				case Shootable.ShootableType.Destructible:
					shootable.GetComponent<Destructible>().Damage(1);
					break;
				}
			}
			
			if((validHitDistance <= bestGuessDistance && hitWasValid && !Physics.Raycast(aimRay, validHitDistance, dangerBulletLayers)) || 
			   ( (hitWasValid || shootable != null && shootable.GetComponent<Shootable>().shootableType == Shootable.ShootableType.Unshootable)
			   && rayHitSuccess && rayHit.distance <= bestGuessDistance && !Physics.Raycast(aimRay, rayHit.distance, dangerBulletLayers) && (!charlie || charlieHit.collider == null || rayHit.distance <= charlieHit.distance || treatScreenTypePhysicalObjectsAsCharlieForAutoAim)))
			{
			}
			else
			{
				hitWasValid = false;
				bestGuessDistance = currentGun.range;
			}
			
			
			PlayerGun.LocalShootRayHitInfo hitInfo = new PlayerGun.LocalShootRayHitInfo();
			hitInfo.startingPoint = spawnPoint;
			hitInfo.bulletRoot = rayHit.point;
			hitInfo.Normal = rayHit.normal;
			hitInfo.rayDirection = shooter.CalculateSpreadDirection();
			hitInfo.hitWasValid = hitWasValid;

			if(i == 2)
			{
				hitInfo.weaponSubtype = passedHitInfo[1].weaponSubtype;
				passedHitInfo[1] = hitInfo;
				continue;
			}

			if(shootable != null)
			{

				if(canAutoLock && shootable.GetComponent<Health>() != null && shootable.GetComponent<Health>().curHealth > 0 && !hitWasValid && 
					Vector3.Dot(rayHit.point - aimRay.origin, cam.transform.rotation * Vector3.forward) >= 0 &&
					!Physics.Raycast (aimRay, Vector3.Distance(rayHit.point, aimRay.origin), dangerBulletLayers))
				{
					hitInfo.weaponSubtype = bonusWeaponSubtype;
				}
				else if(hitWasValid && shootable.shootableType != Shootable.ShootableType.Alien) // Non-alien have no difference between normal, valid and miss shots - so all count as normal shots
				{
					hitInfo.weaponSubtype = PlayerGun.WeaponSubtype.Normal;
				}
			}

			passedHitInfo[i] = hitInfo;
			
		}

		List<PlayerGun.LocalShootRayHitInfo> hitsList = new List<PlayerGun.LocalShootRayHitInfo>(passedHitInfo);
		hitsList.Sort((hit1, hit2) => Vector3.Distance(hit1.startingPoint, hit1.bulletRoot).CompareTo(Vector3.Distance(hit2.startingPoint, hit2.bulletRoot)));

		if(currentGun.firstShotLock)
		{
			//Primary
			hitsList.Sort((hit1, hit2) => (hit1.weaponSubtype != PlayerGun.WeaponSubtype.Normal).CompareTo(hit2.weaponSubtype != PlayerGun.WeaponSubtype.Normal)); 
			hitsList.Sort((hit1, hit2) => (hit1.weaponSubtype != PlayerGun.WeaponSubtype.Heart).CompareTo(hit2.weaponSubtype != PlayerGun.WeaponSubtype.Heart));
			hitsList.Sort((hit1, hit2) => (!hit1.hitWasValid).CompareTo(!hit2.hitWasValid));
		}
		else
		{
			//Valid
			hitsList.Sort((hit1, hit2) => (!hit1.hitWasValid).CompareTo(!hit2.hitWasValid));
			//Weakpoints
			hitsList.Sort((hit1, hit2) => (hit1.weaponSubtype != PlayerGun.WeaponSubtype.Normal).CompareTo(hit2.weaponSubtype != PlayerGun.WeaponSubtype.Normal));
		}

		for(int i = 0; i < Mathf.Min(currentGun.bulletsPerShot, hitsList.Count); i++)
		{
			var inst = currentGun.bulletShell;
			
			PlayerGun.LocalShootRayHitInfo hitInfo = hitsList[i];
			Vector3 hitSpawnPoint = hitInfo.startingPoint;
			Vector3 hitBulletRoot = hitInfo.bulletRoot;

			var shootable = inst.GetComponent<Shootable>();
			
			if (inst.GetComponent<Ballistic>() != null)
			{
				inst.GetComponent<Ballistic>().SetTargetPosition(hitBulletRoot);
			}
			
			// Add animation clips
			if(bulletTracerAnchor.animation) 
			{
				shootable.onShotInstantAnimationStateName = bulletTracerAnchor.animation.clip.name;
				shootable.onShotBallisticAnimationStateName = bulletTracerAnchor.animation.clip.name;
				shootable.onBulletCollisionAnimationStateName = bulletTracerAnchor.animation.clip.name;
			}
			// Add random bullet name
			if(bulletTracerAnchor.bulletTracers.Length > 0)
			{
				shootable.onShotInstantAnimationStateName = (bulletTracerAnchor.bulletTracers[Random.Range(0, bulletTracerAnchor.bulletTracers.Length)]).name;
			}
			
			Vector3 spawnPosition = bulletOrigin;
			
			Vector3 ballisticTarget = hitBulletRoot;
				
			if(currentGun.bulletsPerShot > 1 && i == 1)
			{
				spawnPosition = bulletOrigin;
				ballisticTarget = hitSpawnPoint;
			}
			
			GameObject ballisticTracer = null;
			
			if(bulletTracerAnchor.bulletTracers.Length > 0)
			{
				ballisticTracer = bulletTracerAnchor.bulletTracers[Random.Range(0, bulletTracerAnchor.bulletTracers.Length)];
			}

			if(shootable.shootableType == Shootable.ShootableType.Alien)
			{
				AlienBallisticController ballisticController = shootable.GetComponent<AlienBallisticController>();
				if(ballisticController != null)
				{
					ballisticController.ShootBall(ballisticTarget, spawnPosition, hitInfo.weaponSubtype);
				}
			}
			else
			{
				GameObject screenHitEffect = null;
				
				if(hitWasScreenTypeShootable)
				{
					screenHitEffect = shootable.screenBulletCollisionPrefab;
				}
				
				Vector3 screenPosition = cam.WorldToScreenPoint(shootable.transform.position + shootable.screenHitDirection);
				
				bool autoPickUpCoins = bonusBulletsActive;
				bool jumped = jumping || jumpingPenalty;
				
				if (passedHitInfo.Length > 1)
				{
					shootable.isSecondary = i == 1;
				}
				
				bool wasAccurate;
				float powerWeaponMultiplier = currentGun.powerWeapon ? currentGun.powerWeaponBonusDamage.magnitude : 1;
				ShootInstantRay(hitInfo.Hit(), new Ray(hitInfo.startingPoint,hitInfo.rayDirection), shootable, ++sprayID, ballisticTracer, currentGun.damagePerShot * powerWeaponMultiplier, currentGun.powerWeapon ? currentGun.powerWeaponForce.magnitude : 0, weaponType, spawnPosition, screenHitEffect, screenPosition, currentGun.timeSinceShot, autoPickUpCoins, jumped, hitInfo.weaponSubtype != PlayerGun.WeaponSubtype.Normal, out wasAccurate);
				
				if(wasAccurate)
				{
					comboCounter.OnAccuratelyHit();
				} 
				else
				{
					comboCounter.OnInaccuratelyHit();
				}
				// This may look odd, but in the case of a bonus shot the shot wasn't actually bonus
				if(hitInfo.weaponSubtype != PlayerGun.WeaponSubtype.Normal)
				{
					comboCounter.OnBonusShotHit();
				}
			}
		}
	}
	
	void Start()
	{
		comboCounter = ComboCounter.instance;
	}
	
	void OnBlockingAnimationStart()
	{
		muzzleFlashMaterialRenderer.enabled = false;
		gameObject.GetComponent<Renderer>().enabled = false;
	}
	
	void OnBlockingAnimationEnd()
	{	
		muzzleFlashMaterialRenderer.enabled = true;
		gameObject.GetComponent<Renderer>().enabled = true;
		
	
		if(animation != null)
		{
			foreach(AnimationState state in animation)
			{
				if(state.name != currentGun.recoilAnimation.name)
				{
					state.normalizedTime = 1f;
				}
			}
		}
	}
	
	
	void AimOver()
	{	
		aiming = false;
		
	}
	
	void AutoReload()
	{
		PlaySound(currentGun.reloadSound);
		currentGun.ConsumeAmmo(-currentGun.ammoCapacity);
		reloading = true;
		pauseReload = false;
		
		StartCoroutine(RunFunctionAfter(currentGun.reloadAnimation.length, delegate(bool automaticReload)
		{
			if(automaticReload)
			{
				reloading = false;
				currentGun.ConsumeAmmo(currentGun.ammoCapacity);
				muzzleFlashMaterialRenderer.material.color = new Color(muzzleFlashMaterialRenderer.material.color.r, muzzleFlashMaterialRenderer.material.color.g, muzzleFlashMaterialRenderer.material.color.b, 0f);
			}
		}));
	
		return;
	}
	
	/** @deprecated animaitons are handled by the animation system now*/
	void Aim(Vector3 aimAtScreenLocation)
	{
		if(!aiming)
		{
			aiming = true;
		}
	}
	
	void OnKill(bool gameOver)
	{
		SetActivated(false);
		
		if(animation != null)
		{
			foreach(AnimationState state in animation)
			{
				state.normalizedTime = 0f;
			}
		}
		
		aimJoystick.DoKillMovement();
		
		if(!gameOver)
		{
			Camera.main.cullingMask |= Layers.FpsModel;
			HideGun();
		}
		else
		{
			pcCursor.OffScreen();
		}
	}
	
	public void OnRespawn(bool replenishHealth)
	{
		SetActivated(true);
		
		if(animation != null)
		{
			foreach(AnimationState state in animation)
			{
				state.normalizedTime = 1f;
			}
		}

		// Randomise aim on respawn except when we will be using the remote mount
		if(!overrideRemoteMount)
		{
			cumulativeAngle = new Vector2(Random.Range(0.3f, 0.7f), Random.Range(0.3f, 0.7f));
		}
		
		Renderer[] childRenderers = GetComponentsInChildren<Renderer>();
		foreach(Renderer childRenderer in childRenderers)
		{
			if(childRenderer.material)
			{
				childRenderer.material.color = new Color(childRenderer.material.color.r, childRenderer.material.color.g, childRenderer.material.color.b, 1f);
			}
		}
		
		StartCoroutine(RunFunctionAfter((currentGun.respawnAnimation.length) * replenishStartingAtPercent + 0.4f, delegate(bool automaticReload)
		{
			if(automaticReload)
			{
				currentGun.ConsumeAmmo(currentGun.ammoCapacity);
			}
		}));
	}
	
	void OnRespawnAnimationOver()
	{
		PlaySound(currentGun.readySound);
	}
	
	void Update()
	{
		playerMovement.separateAimDirection = (rotatingBaseAttachmentParent || overrideRemoteMount);
		
		if(aimJoystick.IsFingerDown() && playerMovement.stickying)
		{
			playerMovement.separateAimDirection = false;
		}

		if(overrideRemoteMount)
		{
			cumulativeAngle = remoteMountAimAngle.Value;
			
			// As we exit the remote mount we still want the reticle where the player left it
			if(cumulativeAngleOnExitRemoteMode != null)
			{
				cumulativeAngle = cumulativeAngleOnExitRemoteMode.Value;
				cumulativeAngleOnExitRemoteMode = null;
			}
		}
		else
		{
			Aim(new Vector3(aimJoystick.position.x, aimJoystick.position.y));
			
			// Right at the end of the remote mount, calculate the current cumulative angle
			if(!overrideRemoteMount && remoteMountAimAngle != null)
			{
				cumulativeAngleOnExitRemoteMode = new Vector2(Mathf.Lerp(cumulativeAngle.x, remoteMountAimAngle.Value.x, Time.deltaTime * 7f), Mathf.Lerp(cumulativeAngle.y, remoteMountAimAngle.Value.y, Time.deltaTime * 7f));
				remoteMountAimAngle = null;
			}
		}
		
		if(activated)
		{
			if(rotatingBaseAttachmentParent)
			{
				jumping = false;
				canFireWhileRotating = false;
			}
			else
			{
				if(!jumpingPenalty)
				{
					jumping = !playerMovement.isGrounded;
				}
			}
			if((!reloading || autoReload) && aimJoystick.IsFingerDown() && !aiming && (!jumping || canFireWhileRotating))
			{
				if(!animation.isPlaying || (!aimJoystick.IsContinued() && (animation[currentGun.simpleFireAnimation.name].layer == 10)))
				{
					if(!aiming)
					{
						Fire();
						comboCounter.OnShot(aimJoystick.IsContinued() && autoShots);
					}
				}
				
			}

		}
	}
	
	void OnDisable()
	{
		playerAnimation.onJump -= OnJump;
		playerAnimation.onGrounded -= OnGrounded;
		PlayerGun.onEquippedPrefabChanged -= OnEquippedPrefabChanged;
	}
	
	void OnJump()
	{
		jumping = true;
		jumpingPenalty = true;
		Invoke("JumpPenaltyOver", jumpBlockTime);
	}
	
	void JumpPenaltyOver()
	{
		jumpingPenalty = false;	
	}
	
	void OnGrounded()
	{
		jumping = false;
	}
	
	void OnEnable()
	{
		playerAnimation.onJump += OnJump;
		playerAnimation.onGrounded += OnGrounded;
		PlayerGun.onEquippedPrefabChanged += OnEquippedPrefabChanged;
	}
	
	void OnEquippedPrefabChanged(Equipment equipment)
	{
		GameObject equippedGun = equipment.equippedGunPrefab;
		if(equippedGun != null)
		{
			InitialiseGun(equippedGun);
		}
	}
}

public partial class PlayerShooting
{
	[System.Serializable]
	public class AimJoystick
	{
		public Vector2 position;
		public bool fingerDown;
		public bool continued;
		
		public bool IsFingerDown()
		{
			return fingerDown;
		}
		
		public bool IsContinued()
		{
			return continued;
		}
		
		public void DoKillMovement()
		{
			fingerDown = false;
			continued = false;
		}
	}
	
	public GameObject player;
	public Shooter shooter;
	public AimJoystick aimJoystick = new AimJoystick();
	
	/**Name of the crosshair child, kept when the gun changes*/
	public string gunCrosshair;
	public Transform pcCrosshair;
	public Transform pcBarShells;
	public GameObject gunIcon;
	public Animation hudBarShellsAnimation;
	public Animation hudCrosshairAnimation;
	public AnimationClip bonusShoot1;
	public AnimationClip bonusShoot2;
	
	/**Whether we auto aim at charlies*/
	public bool charlie = true;
	public bool isAutoPlatform;
	public bool autoShots;
	public bool overrideRemoteMount;
	public Vector2? remoteMountAimAngle;
	public bool rotatingBaseAttachmentParent;
	public bool canFireWhileRotating;
	public bool treatScreenTypePhysicalObjectsAsCharlieForAutoAim;
	public float replenishStartingAtPercent;
	
	bool aiming;
	bool secondaryAutoShot;
	RaycastHit charlieHit;
	Vector2 cumulativeAngle = new Vector2(0.5f, 0.5f);
	Vector2? cumulativeAngleOnExitRemoteMode;
	
	public bool IsBonusBulletsOn()
	{
		return bonusBulletsActive;
	}
	
	public void TurnOnBonusBullets()
	{
		ActivateBonusBullets();
	}
	
	public void TurnOffBonusBullets()
	{
		DeactivateBonusBullets();
		bonusBulletsActive = false;
	}
	
	Ray GetCorrectRay()
	{
		return cam.ScreenPointToRay(new Vector3(aimJoystick.position.x, aimJoystick.position.y));
	}
	
	void PlaySound(AudioClip clip)
	{
		SafeAudio.PlayOneShot(audio, clip, 1f);
	}
	
	void StartBlink(Animation blinkAnimation, AnimationClip blinkClip, bool queued)
	{
		blinkAnimation.AddClip(blinkClip, blinkClip.name);
		if(queued)
		{
			blinkAnimation.PlayQueued(blinkClip.name);
		}
		else
		{
			blinkAnimation.Play(blinkClip.name);
		}
	}
	
	void ResetBlink(Animation blinkAnimation)
	{
		blinkAnimation.Stop();
	}
	
	/**Calls the function after the delay, telling it whether the reload went on unpaused*/
	System.Collections.IEnumerator RunFunctionAfter(float delay, System.Action<bool> function)
	{
		yield return new WaitForSeconds(delay);
		function(!pauseReload);
	}
	
	void UpdateAimState(bool force)
	{
		pitchTarget = cumulativeAngle.y;
		yawTarget = cumulativeAngle.x;
	}
	
	void UpdateAnimationState(bool force)
	{
		aimRotationPitchAnimationState.normalizedTime = pitchTarget;
		recoilAnimationNode[aimRotationAnimation.name].normalizedTime = yawTarget;
	}
}
