/*
 * When a collider tagged Player enters this trigger, plays dayNightAnimation on the
 * AnimationPlayer under the object tagged DayNightCycle, fading over fadeLength. Nothing plays if
 * that object or the clip is missing, or if fadeLength is not positive.
 */
using UnityEngine;

public class LightingChangeTrigger : MonoBehaviour 
{

	public AnimationClip dayNightAnimation;
	public float fadeLength;
	
	private AnimationPlayer dayNightCycle;

	// Use this for initialization
	void Awake () 
	{
		GameObject dayNightCycleGameObject = GameObject.FindGameObjectWithTag("DayNightCycle");
		if(dayNightCycleGameObject != null) 
		{
			dayNightCycle = dayNightCycleGameObject.GetComponentInChildren<AnimationPlayer>();	
		}
	}
	
	void OnTriggerEnter(Collider collider) 
	{
		if(collider.tag == "Player" && dayNightCycle && dayNightAnimation && fadeLength > 0) 
		{
			dayNightCycle.PlayAnimation(dayNightAnimation, true, fadeLength);
		}
	}
}
