/*
 * Holds inspector references for a reward roulette: animations, sounds, emitter, icon, text and a
 * PromotionReward array. Awake is empty.
 */
using UnityEngine;

public class RewardRoulette : MonoBehaviour 
{
	public SlideOnOff slideOnOff;
	public AnimationClip spinAnimation;
	public AnimationClip rewardAnimation;
	public AudioClip promotionRewardSound;
	public EmitOnce emitOnce;
	public AudioClip promotionCycleSound;
	public int promotionRewardCycleCount;
	
	float promotionRewardCycleSpeedStart;
	float promotionRewardCycleSpeedEnd;
	
	public Renderer icon;
	public TextMesh rewardText;
	public PromotionReward[] rewards;
	
	string rewardAnimationName;
	string spinAnimationName;
	
	PromotionReward currentReward;
	
	void Awake()
	{
	}
}
