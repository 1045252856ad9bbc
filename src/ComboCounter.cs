using UnityEngine;
using System.Collections.Generic;

public class ComboCounter : MonoBehaviour
{
	public bool useTimeOut;
	public float timeOut;
	private float timeoutTimer;
	public float timeoutAdditionPerHit;
	public int comboActivationCount;
	public SlideOnOff slideOnOff;
	public StatCounterFloat comboCounter;
	public StatCounter multiplyCounter;
	public FastDigits multiplierCount;
	public Animation animationNode;
	public AnimationClip comboHitsGainAnimation;
	public AnimationClip comboMultiGainAnimation;
	public AnimationClip comboTimeoutAnimation;
	public AnimationClip killComboAnimation;
	public AudioClip multiplierAdded;
	public AudioClip comboTallied;
	public AudioClip comboLost;
	public GameObject[] comboEventListeners;
	private List<GameObject> comboEventListenersList;
	private bool comboGoing;
	[SerializeField]
	[HideInInspector]
	private bool hudRenderersEnabled;
	private Renderer[] hudRenderers;
	private ScoreCounter scoreCounter;
	private float comboPitch;
	private AnimationState comboTimeoutAnimationState;
	private float timeOutSpeed;
	private float blendedTimeoutAnimationTime;
	private float timeOutBlendVelocity;
	
	public int ComboCount
	{
		get;
		private set;
	}
	
	public void SetTimeOutSpeed(float newSpeed)
	{
	}
	
	public void RegisterListener(GameObject listener)
	{
	}
	
	public void RemoveListener(GameObject listener)
	{
	}
	
	private void SendListenerMessage(string message, int value)
	{
	}
	
	private void SetDisplay()
	{
	}
	
	private void Unpause()
	{
	}
	
	private void Pause()
	{
	}
	
	void Awake()
	{
	}
	
	public void Reset()
	{
	}
	
	public void BeginCombo()
	{
	}
	
	public void AddMultiplier()
	{
	}
	
	public void AddCombo()
	{
	}
	
	public void ComboAddition(float addition)
	{
	}
	
	public void AddComboTime(float additionComboTime)
	{
	}
	
	public void AddCombo(float addition)
	{
	}
	
	public void AddMultiplier(int addition)
	{
	}
	
	public void KillCombo()
	{
	}
	
	public void FinishCombo()
	{
	}
	
	public void Update()
	{
	}
}
