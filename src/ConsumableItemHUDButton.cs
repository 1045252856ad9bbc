using UnityEngine;

public class ConsumableItemHUDButton : MonoBehaviour
{
	private const float timeInterval = 1f;
	
	public string storeItemId;
	public TextMesh counterDisplay;
	public TextMesh timerDisplay;
	public Animation animationNode;
	public AnimationClip inUseAnimation;
	public AnimationClip notInUseAnimation;
	public AnimationClip zeroQuantityAnimation;
	private ConsumableState state;
	private string[] stateAnimationNames;
	public AudioSource audioSource;
	public AudioClip usePowerUp;
	public AudioClip powerupOver;
	public AudioClip timerTick;
	private int countSoundTickThreshold;
	private int countSoundTickDoubleTimeThreshold;
	private int countSoundTickTrippleTimeThreshold;
	private int countSoundTickQuadTimeThreshold;
	private StoreItem storeItem;
	private bool stateChanged;
	private int disableCount;
	private float soundLastPlayed;
	
	void Awake()
	{
	}
	
	public void ResetButton()
	{
	}
	
	private void UpdateStateAnimations()
	{
	}
	
	void Update()
	{
	}
	
	void OnEnable()
	{
	}
	
	private void UpdateButton()
	{
	}
	
	public void Consume()
	{
	}
	
	public void UseItem()
	{
	}
	
	public void OnItemUseOver()
	{
	}
	
	public void Disable()
	{
	}
	
	public void Enable()
	{
	}
	
	public void SetTimer(float time)
	{
	}
	
	private void PlaySoundUnderThreshold(float time, float threshold, float interval)
	{
	}
	
	public void Pressed()
	{
	}
	
	private enum ConsumableState
	{
		NoQuantity = 0,
		InUse = 1,
		NotInUse = 2,
		Disabled = 3,
		NotSet = 4,
	}
}
