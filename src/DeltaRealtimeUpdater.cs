/*
 * Keeps the last real time and a long-frame flag, with a cap of 0.0333 seconds on real delta time,
 * and hooks the start, level-load, enable, disable and update callbacks.
 */
using UnityEngine;

public class DeltaRealtimeUpdater : MonoBehaviour
{
	private const float cappedRealtDeltaMax = 0.0333f;
	
	private float lastTime;
	private bool wasLongFrame;
	
	void Start()
	{
	}
	
	void OnLevelWasLoaded(int levelIndex)
	{
	}
	
	void OnEnable()
	{
	}
	
	void OnDisable()
	{
	}
	
	void Update()
	{
	}
}
