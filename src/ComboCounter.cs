/*
 * Counts combo hits and keeps a combo alive for a time-out window. Awake publishes this object
 * through the static instance field. AddCombo with a value starts a combo if none is running,
 * counts one hit and adds the value to the combo counter, and AddComboTime lengthens the window.
 * With time-outs on, Update counts the window down and finishes the combo at zero, clearing the
 * count and the counter's value.
 */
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
	
	/// <summary>
	/// Set in Awake, so the last ComboCounter to wake is the one reached through it.
	/// </summary>
	public static ComboCounter instance;
	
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
		instance = this;
	}
	
	public void Reset()
	{
	}
	
	/// <summary>
	/// Resets the hit count and fills the time-out window; AddCombo calls this when no combo is
	/// running.
	/// </summary>
	public void BeginCombo()
	{
		comboGoing = true;
		ComboCount = 0;
		timeoutTimer = timeOut;
	}
	
	public void AddMultiplier()
	{
	}
	
	public void AddCombo()
	{
	}
	
	public void ComboAddition(float addition)
	{
		comboCounter.AddCount(addition);
	}
	
	public void AddComboTime(float additionComboTime)
	{
		// Time can be added while no combo runs, but BeginCombo then overwrites it with timeOut.
		timeoutTimer += additionComboTime;
	}
	
	public void AddCombo(float addition)
	{
		if(!comboGoing)
		{
			BeginCombo();
		}
		// The hit count rises by one per call, whatever the amount; AddCombo(50) twice gives a
		// count of 2 and passes 50 to the counter twice.
		++ComboCount;
		ComboAddition(addition);
	}
	
	public void AddMultiplier(int addition)
	{
		multiplyCounter.AddCount(addition);
	}
	
	public void KillCombo()
	{
	}
	
	public void FinishCombo()
	{
		comboGoing = false;
		ComboCount = 0;
		comboCounter.SetCountIgnoreText(0f);
	}
	
	public void Update()
	{
		// With useTimeOut off, a combo lasts until FinishCombo is called.
		if(comboGoing && useTimeOut)
		{
			timeoutTimer -= Time.deltaTime;
			if(timeoutTimer <= 0f)
			{
				FinishCombo();
			}
		}
	}
	
	public void OnShot(bool continued)
	{
	}
	
	public void OnAccuratelyHit()
	{
	}
	
	public void OnInaccuratelyHit()
	{
	}
	
	public void OnBonusShotHit()
	{
	}
}
