/*
 * Handles the death of a tank enemy. Awake caches the camera's slow-time controller and the body
 * counter, finds the body, body rigidbody, turret and two dog parts among its children by the
 * inspector names, and listens to its Health. A sniper hit with input value 1000 awards an
 * achievement. On kill the tank is counted, its body rigidbody is handed to physics, and effects
 * spawn at the tank and at each part.
 */
using UnityEngine;


public class CharlieTankDeath : MonoBehaviour {
	
	#region Variables

	//-- Charlie bits
	public		string tankBodyName				= "CharlieTank_GRP_TANK";
	private		Transform tankBody;
	
	public		string tankBodyRigidbodyName				= "Charlie_Tank_01";
	private		Rigidbody tankBodyRigidbody;

	public		string tankTurretName			= "Charlie_TANK_02";
	private		Transform tankTurrent;
	
	public		string dog1Name					= "Charlie_DOG_O2";
	private		Transform dog1;
		
	public		string dog2Name					= "Charlie_DOG_O1";
	private		Transform dog2;
	
	
	//-- Effects
	public		string explostionPositionNodeName	= "CharlieTank_GRP_TANK";
	private		Transform explosionPosition;
	
	public		GameObject bodyDeathEffect;
	public		GameObject turretDeathEffect;
	public		GameObject explosionEffect;
	
	public		GameObject dog1Effect;
	public		GameObject dog2Effect;
	
	//-- Dramatic death
	public		bool				dramaticDeath = false;
	public		float				dramaticSlowTime = 0.5f;
	public		float				timeScaleTarget = 1.0f;
	public		float				timeScaleBlendTime = 0.5f;
	public		AnimationClip		dramaticCameraAnimation;
	
	public		bool				awardPanzerschreck = false;
	
	private		TempFocus			cameraTempFocus;
	private		Camera				cam;
	private		Animation			cameraAnimation;
	private		SlowTimeController	slowTimeController;
	
	private StatCounter 			bodyCounter;
	
	#endregion
	
	void Awake()
	{
		slowTimeController = GameObject.Find("player_camera").GetComponent<SlowTimeController>();
		bodyCounter = GameObject.Find("BodyCounter").GetComponent<StatCounter>();
		
		
		//-- Get the transforms of the child charlie objects
		Transform[] children = gameObject.GetComponentsInChildren<Transform>();
		
		// Names must match exactly. Each transform fills at most one role, a later duplicate name
		// overwrites an earlier match, and a part never found stays null.
		foreach(Transform t in children){
			if(t.name == tankBodyName)					tankBody 			= t;
			else if(t.name == tankBodyRigidbodyName)	tankBodyRigidbody	= t.rigidbody;
			else if(t.name == tankTurretName)			tankTurrent 		= t;
			else if(t.name == dog1Name)					dog1 				= t;
			else if(t.name == dog2Name)					dog2 				= t;
		}
		
		Health health = GetComponent<Health>();
		health.AddListener(gameObject);
	}
	
	void OnDamaged(Health.OnDamagedParameters parameters)
	{
		if(parameters.inputValue == 1000 && parameters.weaponType == Shooter.WeaponType.Sniper)
		{
			//-- Award achievement for instant kill
			AchievementControl.AwardAchievement("RESKIN_{0}_BigBoomBoom");
		}
	}
	
	void OnKill(bool gameOver)
	{
		// Counted for achievements even while time is frozen, unlike the body counter below.
		PedometerAcheivements.kills ++;
		// Below timeScale 0.01 the body count, physics release and effects are skipped.
		if(Time.timeScale < 0.01f) return;
		
		bodyCounter.AddCount(1);
		
		if(tankBodyRigidbody){
			// From here on the tank body moves under physics instead of being kinematic.
			tankBodyRigidbody.isKinematic = false;
		}
	
		DeathExplosion();
		
		//--  Add camera focus --
		cam = GameObject.Find("player_camera").camera;

		cameraTempFocus = cam.gameObject.GetComponent<TempFocus>();
		cameraAnimation = cam.gameObject.GetComponentInChildren<Animation>();
	}
	
	/// <summary>
	/// Each effect is optional. An assigned part effect uses that part's position, so the matching
	/// child must have been found in Awake.
	/// </summary>
	private void DeathExplosion(){
		if(explosionEffect != null)
			Instantiate(explosionEffect, transform.position, Quaternion.identity);
				
		if(bodyDeathEffect != null)
			Instantiate(bodyDeathEffect, tankBody.position, Quaternion.identity);
		
		if(turretDeathEffect != null)
			Instantiate(turretDeathEffect, tankTurrent.position, Quaternion.identity);
		
		if(dog1Effect != null)
			Instantiate(dog1Effect, dog1.position, Quaternion.identity);
		
		if(dog2Effect != null)
			Instantiate(dog2Effect, dog2.position, Quaternion.identity);
	}
}
