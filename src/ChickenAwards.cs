/*
 * Chooses an award when a chicken dies and reports the kill to the PinataGame when one exists.
 * OnKill picks the overkill award when the frames since this chicken's last kill exceed
 * excessiveDamageThreshold. Otherwise it counts a chain kill when this kill falls within
 * chainKillTimeOut seconds of the last one. LateUpdate turns the shared multi-kill and chain
 * counts into awards, keeps the highest-scoring one, passes it to AchievementControl and clears
 * the frame's state. The static counters are shared by every chicken.
 */
using UnityEngine;

public class ChickenAwards : MonoBehaviour
{
	private Transform rigidbodyNode;
	private Health health;
	private Health.DamageType damageTypeOnKill;
	
	public GameObject overKillAward;
	public GameObject explosionKillAward;
	int excessiveDamageThreshold;
	int killedFrame;
	
	private static int chickensDead = 0;
	
	public GameObject[] multiKillMessages;
	static int lastChickenMission;
	static int multiKillCount;
	static bool multikillAwarded;
	
	public GameObject[] chainKillMessages;
	public float chainKillTimeOut;
	static float lastKillTime;
	
	private static int lastKillFrame;
	
	static int chainedKills;
	
	private GameObject bestAward;
	
	private GameObject bestAwardPending;
	
	private bool multikillAwardedByThisChicken;
	
	/// <summary>
	/// Resets the shared dead-chicken count between levels.
	/// </summary>
	public static void OnLevelFinished()
	{
		chickensDead = 0;	
	}
	
	void Awake()
	{
		// Prefers a child named root and falls back to one named Rigidbody.
		rigidbodyNode = transform.FindChild("root");
		if(rigidbodyNode == null)
		{
			rigidbodyNode = transform.FindChild("Rigidbody");
		}
		health = GetComponent<Health>();
	}
	
	void OnDamaged(Health.OnDamagedParameters parameters)
	{
	}
	
	void OverKill()
	{
		SetBestAward(overKillAward);
	}
	
	void OnKill(bool gameOver)
	{
		// Kills at game over or in the first 0.2 seconds are ignored.
		if(gameOver || Time.time < 0.2f)
		{
			return;
		}
		
		PinataGame game = PinataGame.GetInstance();
		bool isPinata = game != null;
		if(isPinata)
		{
			game.TallyPiñataKill(transform.position);
		}
		
		if(Time.frameCount - killedFrame > excessiveDamageThreshold)
		{
			OverKill();
		}
		else
		{
			// A chainKillTimeOut of zero or less turns chain kills off.
			if(chainKillTimeOut > 0)
			{
				if(Time.time - lastKillTime < chainKillTimeOut)
				{
					ChainKill();
				}
			}
		}
		
		// Static, so the chain window runs from the last kill of any chicken.
		lastKillTime = Time.time;
		
		killedFrame = Time.frameCount;
	}
	
	void ChainKill()
	{
		++chainedKills;
	}
	
	void SpawnAward(GameObject message, Vector3 worldPosition)
	{
		if(message != null)
		{
			//Added spawning to achievement control
			AchievementControl.AwardAchievement(message);	
		}
	}

	void LateUpdate()
	{
		multikillAwardedByThisChicken = false;
		
		// Multi kill award
		if(!multikillAwarded)
		{
			if(multiKillCount >= 2)
			{
				// The count is lowered before indexing and then clamped. A count of 4 becomes 3
				// and picks index 1, a count of 2 clamps to index 0, and large counts pick the
				// last message.
				GameObject multiAward = multiKillMessages[ Mathf.Clamp( --multiKillCount - 2, 0, multiKillMessages.Length - 1 ) ];
				SetBestAward(multiAward);
				
				// Shared by every chicken and set only here, so only the first chicken to reach
				// this point gives the multi-kill award.
				multikillAwarded = true;
				multikillAwardedByThisChicken = true;
			}
		}
		
		// Chain kill award
		if(chainedKills > 0)
		{
			// One chained kill picks index 0; larger counts are clamped to the last message.
			GameObject chainKillAward = chainKillMessages[ Mathf.Clamp( chainedKills-1, 0, chainKillMessages.Length - 1 ) ];
			SetBestAward(chainKillAward);
		}
		
		if(bestAwardPending != null)
		{
			SetBestAward(bestAwardPending);
			bestAwardPending = null;
		}
		
		SpawnAward(this.bestAward, rigidbodyNode.transform.position);	
		
		// Only the chicken that gave the multi kill resets the shared count.
		if(multikillAwardedByThisChicken)
		{
			multiKillCount = 0;		
		}

		// Cleared by the first chicken whose LateUpdate runs after the kill, so later chickens
		// that frame see no chain.
		chainedKills = 0;
		multikillAwardedByThisChicken = false;
		bestAward = null;
	}
	
	/// <summary>
	/// Same rule as the enemy awards: a strictly higher SpecialMessage score replaces the best,
	/// which starts from 0 each frame.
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
}
