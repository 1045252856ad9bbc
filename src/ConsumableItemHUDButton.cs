/*
 * Tracks a HUD button for a consumable store item through its states. Pressed uses the item only
 * when it is not in use or not yet set. Use marks it in use, plays the use sound, raises
 * OnConsumableItemActioned and sends OnUseItem to this object. The timer display is set through
 * CurrentTime or SetTimer, and a time of zero or less while in use ends the use with the finished
 * sound.
 */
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
	/// <summary>
	/// Starts as NotSet, which Pressed accepts just like NotInUse.
	/// </summary>
	private ConsumableState state = ConsumableState.NotSet;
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
	
	/// <summary>
	/// Raised on each use, before OnUseItem is sent.
	/// </summary>
	public event System.Action OnConsumableItemActioned;
	
	public float CurrentTime
	{
		set { SetTimer(value); }
	}
	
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
		state = ConsumableState.InUse;
		SafeAudio.PlayOneShot(audioSource, usePowerUp, 1f);
		if(OnConsumableItemActioned != null)
		{
			OnConsumableItemActioned();
		}
		// DontRequireReceiver lets the message go out even when nothing on this object handles it.
		SendMessage("OnUseItem", SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnItemUseOver()
	{
		state = ConsumableState.NotInUse;
		SafeAudio.PlayOneShot(audioSource, powerupOver, 1f);
	}
	
	public void Disable()
	{
	}
	
	public void Enable()
	{
	}
	
	public void SetTimer(float time)
	{
		// Mathf.RoundToInt sends halves to the even number, so 2.5 shows as 2.
		timerDisplay.text = Mathf.RoundToInt(time).ToString();
		// Only an item in use is ended, so repeated zero times do not replay the finished sound.
		if(time <= 0f && state == ConsumableState.InUse)
		{
			OnItemUseOver();
		}
	}
	
	private void PlaySoundUnderThreshold(float time, float threshold, float interval)
	{
	}
	
	public void Pressed()
	{
		if(state == ConsumableState.NotInUse || state == ConsumableState.NotSet)
		{
			UseItem();
		}
	}
	
	public void Activate(bool active)
	{
		// Passing false moves the button to NoQuantity, which Pressed ignores.
		state = active ? ConsumableState.NotInUse : ConsumableState.NoQuantity;
	}
	
	public void SetAsQuantityModifier(bool modifier)
	{
	}
	
	public void SelectItem()
	{
	}
	
	public void DeSelectItem()
	{
	}
	
	public void SetItemSelected(bool selected)
	{
	}
	
	public void EquipItem()
	{
	}
	
	public void ResetItem()
	{
		state = ConsumableState.NotInUse;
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
