/*
 * Picks at most one award per frame for kills and hits and passes it to AchievementControl.
 * OnDamaged and OnKill record a pending award, headshot streak state and kill counts. Many of
 * these counts are static, so every instance shares them. Update settles the shared headshot
 * streak. LateUpdate turns the shared multi-kill and chain counts into awards for whichever
 * instance last handled a kill. SetBestAward keeps the highest-scoring candidate, which is then
 * spawned, and the frame's state is cleared.
 */
using UnityEngine;

public class CharlieAwards : MonoBehaviour
{
	#region Constants

	 /// <summary>
	 /// A streak only earns its award once the count goes past this value, so three counted
	 /// headshots are needed before a reset.
	 /// </summary>
	 private const int HEADSHOT_STREAK_START = 2;
	 /// <summary>
	 /// Chained kills above this value index chainKillMessages; 3 chained kills give index 3 - 2 -
	 /// 1 = 0.
	 /// </summary>
	 private const int firstChainKillThreshold = 2;
	
	#endregion
	
	#region Variables
	
	private Transform rigidbodyNode;
	private Health health;
	
	public GameObject quickDrawAward;
	
	CharlieShooting[] shootingScripts;
	
	public GameObject overKillAward;
	int excessiveDamageThreshold;
	int killedFrame;
	
	public GameObject[] multiKillMessages;
	public GameObject[] powerKillMessages;
	/// <summary>
	/// Shared by every instance, so kills of different enemies in one frame add up; only the
	/// owner's LateUpdate clears it.
	/// </summary>
	static int multiKillCount;
	static int lastKillFrame;
	public GameObject rapidKill;
	
	public GameObject[] chainKillMessages;
	
	/// <summary>
	/// Counts kills whose spray id differs from the previous kill's id.
	/// </summary>
	static int chainedKills;
	
	public GameObject headShotStreak;
	static int headShotStreakCount;
	
	/// <summary>
	/// These three flags are static, so every instance's OnDamaged and Update read and write the
	/// same streak state.
	/// </summary>
	static bool headShotThisFrame;
	static bool headShotReset;
	static bool shotRegistered;
	bool headShotCounted;
	
	private GameObject bestAward;
	private int frameDamagedCount;
	
	public GameObject barrelKillAward;
	private int powerShotDeath;
	
	private static int lastKillSprayId;
	
	private GameObject bestAwardPending;
	
	private static CharlieAwards multiKillOwner; // The script that 'owns' the current multi kill
	static int multiKillShotgunCount = 0;
	#endregion
	
	#region Event handlers
	
	void Awake()
	{
		rigidbodyNode = transform.FindChild("Rigidbody");
		health = GetComponent<Health>();
	}
	
	void OnDamaged(Health.OnDamagedParameters parameters)
	{
		// Spray hits step the streak by 0. They never raise the count, but they can still set the
		// per-frame headshot flags below.
		int headShotStep = 1;
		if(parameters.weaponType == Shooter.WeaponType.Spray)
		{
			headShotStep = 0;
		}
		
		// A pistol hit to the hips only queues the quick-draw award. Streaks count only
		// non-explosive, non-sniper hits on Veteran or Elite.
		if(parameters.hitPart == "Hips")
		{
			if(parameters.weaponType == Shooter.WeaponType.Pistol)
			{
				bestAwardPending = quickDrawAward;
			}
		}
		else
		{
			if(parameters.damageCategory != Health.Category.Explosive)
			{
				if( parameters.weaponType != Shooter.WeaponType.Sniper)
				{
					DifficultyMode mode = DifficultySettings.Instance.GetCurrentMode();
					if(mode == DifficultyMode.Veteran || mode == DifficultyMode.Elite)
					{
						if(parameters.hitPart == "Charlie_RTS_Hood"
							|| parameters.hitPart == "Charlie_RTS_Helmet")
						{
							CharlieAwards.headShotStreakCount += headShotStep;
							if(CharlieAwards.headShotStreakCount >= HEADSHOT_STREAK_START)
							{
								headShotCounted = true;
								
								if(parameters.weaponType == Shooter.WeaponType.Spray)
								{
									CharlieAwards.headShotThisFrame = true;
									// The first spray headshot in a frame sets headShotReset to
									// true. Later ones in the same frame set it back to false,
									// because shotRegistered stays true until Update clears it.
									CharlieAwards.headShotReset = !CharlieAwards.shotRegistered;
									CharlieAwards.shotRegistered = true;
								}
							}
						}

						// headShotCounted is true only when this hit lifted the count to the start
						// value or above. A hood or helmet hit that leaves the count below 2
						// therefore also requests a reset.
						if(!headShotCounted)
						{
							// We didn't hit the charlies head,
							// so don't count this in our headshot streak
							CharlieAwards.headShotReset = true;
						}
						// Per-instance flag, cleared so the next hit is judged on its own.
						headShotCounted = false;
					}
				}
			}
		}
		
		if(frameDamagedCount > 2)
		{
			SetBestAward(overKillAward);	
		}
		
	}
	
	void BarrelKill(Health.OnDamagedParameters parameters)
	{
		// Stores 2 for a Power weapon and 1 otherwise. OnKill treats 2 as a barrel kill and then
		// puts the value back to 0.
		this.powerShotDeath = parameters.weaponType == Shooter.WeaponType.Power ? 2: 1;
	}
	
	/// <summary>
	/// Keeps the candidate whose child SpecialMessage scores strictly higher; ties keep the earlier
	/// award. With no best yet the baseline is 0, so a score of 0 or less is never kept. Example:
	/// best 50, candidate 60 replaces it, candidate 50 does not.
	/// </summary>
	void SetBestAward(GameObject award)
	{
		if(award != null)
		{
			int awardScore = award.GetComponentInChildren<SpecialMessage>().score;
			int bestScore = bestAward == null ? 0 : bestAward.GetComponentInChildren<SpecialMessage>().score;
			if(bestScore < awardScore)
			{
				bestAward = award;
			}
				
		}	
	}
	
	void OverKill()
	{
		SetBestAward(overKillAward);
	}
	
	void OnKill(bool gameOver)
	{
		// Kills in the first 0.2 seconds of play are ignored entirely.
		if(Time.time > 0.2f)
		{
			if(Time.frameCount - killedFrame > excessiveDamageThreshold)
			{
				OverKill();
			}
			else if(this.powerShotDeath == 2) 
			{
				SetBestAward(barrelKillAward);
				OverKill();
			}
			this.powerShotDeath = 0;
			
			killedFrame = Time.frameCount;
			// A kill whose last hit came from a Power weapon is incremented again below, so it
			// counts twice toward the multi-kill total.
			++CharlieAwards.multiKillCount;

			// The first kill of a frame starts a fresh count of spray kills to the hips.
			if(CharlieAwards.multiKillCount == 1)
			{
				CharlieAwards.multiKillShotgunCount = 0;
			}
			
			switch(health.lastHit.weaponType)
			{
			case Shooter.WeaponType.Spray:
				if(health.lastHit.hitPart == "Hips")
				{
					CharlieAwards.multiKillShotgunCount ++;
				}
				break;
			case Shooter.WeaponType.Power:
				++multiKillCount;
				break;
			default:
				break;
			}
			
			// This instance becomes the owner, so only its LateUpdate awards and clears the shared
			// counts.
			multiKillOwner = this;
			ChainKill(health.lastHit.recentBulletSprayId);
		}
	}
	
	/// <summary>
	/// Counts a kill only when its spray id differs from the last kill's id, so enemies killed by
	/// one spray add one chained kill. Example: starting from 0, ids 5, 5, 7 leave the count at 1,
	/// 1, 2.
	/// </summary>
	void ChainKill(int sprayId)
	{
		if(sprayId != lastKillSprayId)
		{
			++CharlieAwards.chainedKills;
		}

		lastKillSprayId = sprayId;
	}
	
	void Update()
	{	
		// The condition reduces to headShotThisFrame or headShotReset.
		if(headShotThisFrame || (!headShotThisFrame && headShotReset))
		{
			if(CharlieAwards.headShotStreakCount >= HEADSHOT_STREAK_START)
			{
				// A streak at or past the start value ends only on a reset, and it is awarded only
				// if it went beyond the start value. Example: count 3 with reset gives the award
				// and count 0; count 2 with reset gives count 0 and no award.
				if(CharlieAwards.headShotReset)
				{
					if(CharlieAwards.headShotStreakCount > HEADSHOT_STREAK_START)
					{
						SetBestAward(headShotStreak);
					}
					CharlieAwards.headShotStreakCount = 0;
				}
			}
			
			// headShotReset is left true. Unless OnDamaged clears it before the next Update, that
			// Update ends a streak of 2 or more.
			CharlieAwards.headShotReset = true;
			CharlieAwards.headShotThisFrame = false;
			CharlieAwards.shotRegistered = false;
		}
	}
	
	void SpawnAward(GameObject message, Vector3 worldPosition)
	{
		if(message != null)
		{
			//Added spawning to achievement control
			AchievementControl.AwardAchievement(message);	
		}
	}
	
	void RapidKill()
	{
		// Kills fewer frames apart than the current multi-kill count are rapid. Example: count 3
		// and the last kill 2 frames ago, so the award's multiplier becomes 3.
		if(Time.frameCount - lastKillFrame < CharlieAwards.multiKillCount)
		{
			SpecialMessage specialMessage = rapidKill.GetComponentInChildren<SpecialMessage>();
			if(specialMessage != null)
			{
				specialMessage.multiplier = CharlieAwards.multiKillCount;
			}
			
			SetBestAward(rapidKill);
		}
		
		lastKillFrame = Time.frameCount;
	}
	
	void QuickDraw()
	{
	}
	
	void LateUpdate()
	{
		if(multiKillOwner == this)
		{
			// Count 2 uses message 0. Counts 3 and 4 use index count - 2 (1 or 2), and above 4 the
			// last message is used. In both of these ranges, three or more hip spray kills switch
			// to powerKillMessages[0] instead.
			if(multiKillCount == 2)
			{
				SetBestAward(multiKillMessages[0]);
			}
			else if(multiKillCount > 2 && multiKillCount <= 4)
			{
				if(multiKillShotgunCount >= 3)
				{
					// Awarded for 3 or more powered shotgun blasts
					SetBestAward(powerKillMessages[0]);
				}
				else
				{
					SetBestAward(multiKillMessages[multiKillCount - 2]);
				}
			}
			else if(multiKillCount > 4)
			{
				if(multiKillShotgunCount >= 3)
				{
					SetBestAward(powerKillMessages[0]);
				}
				else
				{
					SetBestAward(multiKillMessages[multiKillMessages.Length - 1]);
				}
			}
		}
		
		// Chain kill award
		if(multiKillOwner == this && chainedKills > firstChainKillThreshold)
		{
			// No clamp: 4 chained kills read index 1, so the array needs an entry for every count
			// above the threshold.
			GameObject chainKillAward = chainKillMessages[ chainedKills - firstChainKillThreshold - 1];
			SetBestAward(chainKillAward);
		}
		
		// A quick-draw award queued by OnDamaged competes with the kill awards and is consumed
		// once.
		if(bestAwardPending != null)
		{
			SetBestAward(bestAwardPending);
			bestAwardPending = null;
		}
		
		// Runs for every instance each frame, so bestAward never outlives the frame it was chosen
		// in.
		SpawnAward(this.bestAward, rigidbodyNode.transform.position);
		ResetMultikillVariables();
		
	}
	
	void ResetMultikillVariables()
	{
		// Only the owner clears the shared counts, so a non-owner running LateUpdate earlier in
		// the frame cannot wipe them before the owner awards.
		if(multiKillOwner == this)
		{
			multiKillCount = 0; 
			chainedKills = 0;
		}
		bestAward = null;
	}
	
	void OnDisable()
	{
		// For cases where a Charlie is forced to disable before death
		GameObject replacement = GameObject.FindGameObjectWithTag(Tags.charlie);
		// Shared chain and streak state is cleared only when no object tagged charlie remains.
		// Disabling one enemy among others keeps the streak going.
		if(replacement == null)
		{
			lastKillSprayId = 0;
			chainedKills = 0;
			headShotStreakCount = 0; 
			health.RemoveListener(gameObject);
			
		}
	}
	
	/// <summary>
	/// Ends the headshot streak without awarding it.
	/// </summary>
	public static void ResetHeadShotStreak()
	{
		headShotStreakCount = 0;
	}
	#endregion
}
