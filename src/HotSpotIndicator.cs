/*
 * Each indicator becomes CurrentHotSpotIndicator when enabled, so the latest one enabled wins;
 * ShotFired does nothing.
 */
using UnityEngine;

public class HotSpotIndicator : MonoBehaviour
{
	public static HotSpotIndicator CurrentHotSpotIndicator;
	
	void OnEnable()
	{
		CurrentHotSpotIndicator = this;
	}
	
	public void ShotFired()
	{
	}
}
