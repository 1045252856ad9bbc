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
		animationStateList = new List<AnimationState>();
		
		if(specificAnimations.Length > 0)
		{
			foreach(AnimationClip clip in specificAnimations)
			{
				animationStateList.Add(animationNode[clip.name]);
			}
		}
		else
		{
			foreach(AnimationState state in animationNode)
			{
				animationStateList.Add(state);
			}
		}
		
		animationStates = animationStateList.ToArray();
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
		
		// Stopped states are advanced by hand in LateUpdate.
		usingRealTime = true;
		
		foreach(AnimationState state in animationStates)
		{
			state.speed = 0f;
		}
	}
	
	void UseGameTime()
	{
		if(!usingRealTime)
		{
			return;
		}
		
		usingRealTime = false;
		
		foreach(AnimationState state in animationStates)
		{
			state.speed = 1f;
		}
	}
	
	void LateUpdate()
	{
		if(!realTimeAnimation)
		{
			return;
		}
		
		SetTimeState();
		
		if(usingRealTime)
		{
			foreach(AnimationState state in animationStates)
			{
				state.time += Time.unscaledDeltaTime;
			}
		}
	}
}
