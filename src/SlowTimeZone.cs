/*
 * A trigger MonoBehaviour holding a target time scale, slow-down and speed-up times, and a
 * SlowTimeController reference.
 */
using UnityEngine;

public class SlowTimeZone : MonoBehaviour {
	public float timeScale = 0.1f;	// 10%
	public float slowDownTime = 0.25f;
	public float speedUpTime = 0.25f;
	
	public SlowTimeController slowTimeController = null;

	private void Awake() {
	}

	private void OnTriggerEnter() {
	}

	private void OnTriggerExit() {
	}
}
