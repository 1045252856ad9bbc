/*
 * Awards kill-related achievements for one enemy. Awake resets HitRed kills and caches the hero's
 * time, armour and movement components. OnPostLoad counts reddy enemies across all instances and
 * awards on the fourth. It also awards another achievement when the hero has armour, was last
 * grounded and is within 10 units. When an enemy-specific id is set, the object listens to its
 * Charlie's Health and awards that id on the damage that kills it.
 */
using UnityEngine;

public class CharlieKillAchievements : MonoBehaviour, UISpawner.PostLoadMessage
{
	public bool reddy;
	private int reddyID;
	
	public string spacificCharlieAchievementID;
	
	/// <summary>
	/// Shared across instances. Only the value 4 triggers the award, so reddy enemies after the
	/// fourth do not award again.
	/// </summary>
	private static int redCount = 0;
	
	HeroTime heroTime;
	PlayerArmourController playerArmourController;
	PlayerMovement playerMovement;
	
	void Awake()
	{
		HitRed.ResetKills();
		heroTime = GameObject.Find("Hero").GetComponent<HeroTime>();
		playerArmourController = GameObject.Find("Hero").GetComponent<PlayerArmourController>();
		playerMovement = heroTime.GetComponent<PlayerMovement>();
	}

	void Start()
	{
		if(reddy)
		{			
			GameObject parent = GameObject.Find("Run");
			if(parent)
			{
				reddyID = parent.AddFeature("_Reddy_");
			}
		}
		
		if(!string.IsNullOrEmpty(spacificCharlieAchievementID))
		{
			GetComponent<Charlie>().health.AddListener(gameObject);
		}
	}
	
	void OnDestroy() {
		if (spacificCharlieAchievementID != null) {
			GetComponent<Charlie>().health.RemoveListener(gameObject);	
		}	
	}
	
	public void OnPostLoad()
	{
		if(reddy)
		{
			++redCount;
			if(redCount == 4)
			{
				AchievementControl.AwardAchievement("RESKIN_{0}_InTheFuture");
			}
		}
			
		// HeroTime bomb
		if(heroTime != null)
		{
			if(playerArmourController.HasArmour())
			{
				if(playerMovement.GetLastGrounded())
				{
					Vector3 diff = gameObject.transform.position - playerMovement.transform.position;
					// The hero must be within 10 units of this enemy.
					if(diff.magnitude < 10.0f)
					{
						AchievementControl.AwardAchievement("RESKIN_{0}_TacticalNuke");
					}
				}
			}
		}
	}
	
	void OnDamaged(Health.OnDamagedParameters parameters)
	{
		if(parameters.death)
		{
			if(!string.IsNullOrEmpty(spacificCharlieAchievementID)) {
				AchievementControl.AwardAchievement(spacificCharlieAchievementID);
			}
		}
	}
}
