/*
 * Calls CheckAchievement in Start; that method and the application pause and focus handlers have
 * empty bodies.
 */
using UnityEngine;

public class RepeatOffenderAchievement : MonoBehaviour 
{
	System.DateTime launchDay;
	
	void Start()
	{
		CheckAchievement();
	}
	
	void CheckAchievement()
	{
	}
	
	void OnApplicationPause(bool paused)
	{
	}
	
	void OnApplicationFocus(bool focus)
	{
	}
}
