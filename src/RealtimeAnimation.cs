using UnityEngine;
using System.Collections.Generic;

public class RealtimeAnimation : MonoBehaviour 
{
	public bool realTimeAnimation; // Whether or not to disable scaled time and process this animation in real time
	public bool cappedRealtimeAnimation; // Whether or not to disable scaled time and process this animation in real time
	public bool globalSync; // Whether or not to sync with the SyncController (to make sure all clips are sampled at the same time)
	
	public bool realTimeOnlyWhenSlow; // Whether or not to run this object with real time while slo-mo is active but not when timeScale is 1
	public float realTimeAnimationTimeScaleThreshold;
	
	public Animation animationNode; // We need to store references to the animations we are going to process explicitly	
	public AnimationClip[] specificAnimations; // Specific animations on the animation node to run with real time
	
	List<AnimationState> animationStateList;
	
	AnimationState[] animationStates;
	
	bool usingRealTime;
	
	void Start()
	{
		
	}
	
	void SetTimeState()
	{
		if(realTimeOnlyWhenSlow)
		{
			if(Time.timeScale < realTimeAnimationTimeScaleThreshold)
			{
				UseRealTime();
			}
			else
			{
				UseGameTime();
			}
		}
		else
		{
			UseRealTime();
		}
	}
	
	void UseRealTime()
	{
		if(usingRealTime)
		{
			return;
		}
	}
	
	void UseGameTime()
	{
		if(!usingRealTime)
		{
			return;
		}
	}
	
	void LateUpdate()
	{
	}
}
