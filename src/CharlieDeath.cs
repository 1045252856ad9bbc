/*
 * Handles an ordinary enemy's death. Awake caches the camera's slow-time controller and the body
 * counter and adds this object as a listener on its Health. OnKill runs once: it counts the body,
 * moves the listed objects onto the NoPlayerCollision layer, applies a random blood texture and
 * disables the listed scripts. For a dramatic death, Update then blends time down, points the
 * camera at the body and plays the camera clip a single time.
 */
using UnityEngine;

public class CharlieDeath : MonoBehaviour
{	
	#region Variables
	
	public		Rigidbody	rigidbodyNode;
	public		float		upForce = 200;
	
	public		GameObject[]		layerChangeObjects;
	public		LayerMask			deathLayer;
	
	public		Behaviour[]			deactivateScripts;
	
	private		StatCounter			bodyCounter;
	
	public		bool		dramaticDeath = false;
	public		float		dramaticSlowTime = 0.5f;
	public		AnimationClip	dramaticCameraAnimation;
	
	private		TempFocus			cameraTempFocus;
	private		Camera				cam;
	private		Animation			cameraAnimation;
	
	private		SlowTimeController	slowTimeController;
	public		float				timeScaleTarget = 0.2f;
	public		float				timeScaleBlendTime = 0.5f;

	private		bool				dead;
	private		Transform			deathBodyTransform;
	
	public		bool 				nullParentOnDeath = true;
	
	/// <summary>
	/// Running sum of the inputValue of every damage event.
	/// </summary>
	private		float 				totalDamage;
	/// <summary>
	/// Counts frames since death; Update adds one per frame once dead is set.
	/// </summary>
	private		int					distanceTravedSinceDeath;
	
	void Awake()
	{
		slowTimeController = GameObject.Find("player_camera").GetComponent<SlowTimeController>();
		bodyCounter = GameObject.Find("BodyCounter").GetComponent<StatCounter>();
		
		Health health = GetComponent<Health>();
		health.AddListener(gameObject);
	}
	
	void OnDamaged(Health.OnDamagedParameters parameters)
	{
		totalDamage += (float)parameters.inputValue;
	}
	
	void OnKill(bool gameOver)
	{
		// Repeat kills and kills while time is nearly frozen (timeScale under 0.01) are ignored,
		// so the count and effects happen once.
		if(dead || Time.timeScale <0.01f) return;

		bodyCounter.AddCount(1);
		PedometerAcheivements.kills ++;
		dead = true;
		foreach(GameObject layerChangeObject in layerChangeObjects)
		{
			layerChangeObject.layer = LayerMask.NameToLayer("NoPlayerCollision");
		}

		cam = GameObject.Find("player_camera").camera;

		cameraTempFocus = cam.gameObject.GetComponent<TempFocus>();
		cameraAnimation = cam.gameObject.GetComponentInChildren<Animation>();
		
		Texture addTexture;
		// Values above 0.75, about one death in four, get the skull texture; the rest get the
		// plain overlay.
		if(Random.Range(0.0f, 1.0f) > 0.75f)
		{
			addTexture = Resources.Load("Tex_SkinBloodySkulls") as Texture;
		}
		else
		{
			addTexture = Resources.Load("Tex_SkinBloodyOverlay") as Texture;
		}
		
		// The skinned child's material is only changed when the root object also has a renderer.
		if(gameObject.renderer != null)
		{
			gameObject.renderer.material.SetTexture("_BloodTex", addTexture);
			gameObject.renderer.material.SetFloat("_CoverageValue", 1.5f);
			
			SkinnedMeshRenderer renderer = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
			if(renderer != null)
			{
				renderer.material.SetTexture("_BloodTex", addTexture);
				renderer.material.SetFloat("_CoverageValue", 1.5f);
			}
		}
		
		foreach(Behaviour script in deactivateScripts)
		{
			script.enabled = false;
		}
	}
	
	void Update()
	{
		// Runs once at most: it can only start within the first 240 frames after death, and it
		// clears dramaticDeath when it does.
		if(dead && dramaticDeath && distanceTravedSinceDeath < 240)
		{
			// lerp timescale to new value
			slowTimeController.GetComponent<SlowTimeController>().Blend(timeScaleTarget, timeScaleBlendTime);
		
			// set camera zoom thing + focus on charlie
			cameraTempFocus.SetTarget(gameObject.transform, dramaticSlowTime * 0.25f * 0.33333f, SingleUniversalFocus.CentreModifier(gameObject), -20.0f);
		
			cameraAnimation.Stop();
		
			cameraAnimation.clip = dramaticCameraAnimation;
			cameraAnimation.Play();
			
			dramaticDeath = false;
		}
		
		if(dead) distanceTravedSinceDeath ++;
	}
	#endregion
	
	#region Messages received
	
	void OnDisable() {
		if (nullParentOnDeath && deathBodyTransform != null){
			deathBodyTransform.parent = null;
		}
	}
	
	#endregion
}
