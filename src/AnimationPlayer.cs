/*
 * Wraps an Animation component so clips play, crossfade, queue or jump to a normalized time on
 * layer 10, remembering the last clip started. Awake can register a clip for each name in
 * MayhemAnimations.type. Sample uses the remembered clip, or the inspector default, to pose the
 * model without leaving it playing.
 */
using System;
using UnityEngine;

public class AnimationPlayer : MonoBehaviour
{
	public Animation animationNode;

	public bool addClips = true;
	public bool sampleOnAwake = true;
	
	//This can be used as a default in the inspector allowing items to be randomised etc
	public AnimationClip defaultLastPlayed = null;
	
	private AnimationClip lastPlayed;

	void Awake()
	{
		if(addClips)
		{
			foreach(string name in Enum.GetNames(MayhemAnimations.type))
			{
				if(animationNode[name] != null)
				{
					continue;
				}
				// The unboxing cast requires the enum's underlying type to be long; names already
				// present on the Animation are skipped above, so clips set in the inspector are
				// kept.
				long ID = (long)Enum.Parse(MayhemAnimations.type, name);
				
				AnimationClip clip = MayhemAnimations.GetClip(ID);
				
				if(clip != null)
				{
					animationNode.AddClip(clip, name);
				}
			}
		}
		
		if(sampleOnAwake && defaultLastPlayed != null)
		{
			Sample();
		}
	}
		
	public void PlayAnimation(AnimationClip clip)
	{
		animationNode.Stop();
		
		// The clip must already be on animationNode under clip.name, or this lookup returns no
		// state to set.
		animationNode[clip.name].normalizedTime = 0f;
		
		animationNode[clip.name].layer = 10;
		
		animationNode.CrossFade(clip.name, 0.1f);
		
		lastPlayed = clip;
	}
	
	public void PlayAnimation(AnimationClip clip, bool crossFade, float fadeLength)
	{
		if(crossFade)
		{
			CrossFadeAnimation(clip, fadeLength);
		}
		else
		{
			PlayAnimation(clip);
		}
	}
	
	public void SetNormalizedTime(AnimationClip clip, float normalizedTime)
	{
		animationNode.Stop();
		
		animationNode[clip.name].normalizedTime = normalizedTime;
		
		animationNode[clip.name].layer = 10;
		
		// A zero-length crossfade shows the requested normalized time at once.
		animationNode.CrossFade(clip.name, 0f);
		
		lastPlayed = clip;
	}
	
	public void CrossFadeAnimation(AnimationClip clip, float fadeLength)
	{
		animationNode[clip.name].normalizedTime = 0f;
		
		animationNode[clip.name].layer = 10;
		
		animationNode.CrossFade(clip.name, fadeLength);
		
		lastPlayed = clip;
	}
	
	public void QueueAnimation(AnimationClip clip)
	{
		animationNode[clip.name].normalizedTime = 0f;
		
		animationNode[clip.name].layer = 10;
		
		animationNode.PlayQueued(clip.name);
		
		lastPlayed = clip;
	}
	
	public void StopAnimation(AnimationClip clip)
	{
		animationNode.Stop(clip.name);
	}
	
	public void StopAnimations()
	{
		animationNode.Stop();
	}
	
	public void Sample()
	{
		// Sample evaluates the animation at this moment and Stop then halts it, so the object is
		// posed without continuing to animate.
		PlayAnimation(lastPlayed != null ? lastPlayed : defaultLastPlayed);
		
		animationNode.Sample();
		
		animationNode.Stop();
	}
}
