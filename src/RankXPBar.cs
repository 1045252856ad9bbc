/*
 * Registers its GameObject with RankManager so it receives OnXPChanged messages. When the rank or
 * progress differs from what it last targeted, it recomputes both and writes the rank name to the
 * text. Progress is the fraction of the current rank's XP span that has been earned. With
 * thresholds 100 and 250 and 180 XP, it is (180 - 100) / 150, about 0.53.
 */
using UnityEngine;

public class RankXPBar : MonoBehaviour 
{
	public PromotionPopup promotionPopup;
	public RewardRoulette rewardRoulette;
	
	public Animation darkenAnimationNode;
	
	public AnimationClip darkenAnimation;
	public AnimationClip lightenAnimation;
	
	string darkenAnimationName;
	string lightenAnimationName;
	
	public float fillRate;
	
	public AnimationClip fillAnimation;
	
	string fillAnimationName;
	
	public AnimationClip stillAnimation;
	
	string stillAnimationName;
	
	public AnimationClip shakeAnimation;
	
	string shakeAnimationName;
	
	public TextMesh rankNameDisplay;
	
	public AnimationClip promotionAnimation;
	public GameObject promotionEffect;
	public Transform promotionEffectSpawn;
	
	float rankProgressDisplayed;
	float rankProgressTarget;
	int rankDisplayed;
	int rankTarget;
	
	float inverseFillRate;
	
	void Awake()
	{
		RankManager.AddListener(gameObject);
	}
	
	void OnDisable()
	{
		RankManager.RemoveListener(gameObject);
	}
	
	void OnEnable()
	{
		Initialise();
	}
	
	void Initialise()
	{

	}
	
	void LateUpdate()
	{

	}
	
	public void OnXPChanged()
	{
		if(RankManager.GetRank() != rankTarget || (float)(RankManager.GetXP() - RankManager.GetXPOfCurrentRank())/(float)RankManager.GetRequiredXP() != rankProgressTarget)
		{
			Display();
		}
	}
	
	public void Display()
	{
		rankTarget = RankManager.GetRank();
		// At the top rank GetRequiredXP returns 0, so this float division gives infinity or NaN
		// instead of throwing.
		rankProgressTarget = (float)(RankManager.GetXP() - RankManager.GetXPOfCurrentRank())/(float)RankManager.GetRequiredXP();
		rankNameDisplay.text = RankManager.GetRankDisplayName(rankTarget);
	}
	
	public void OnXPLoaded()
	{
	}
	
}
