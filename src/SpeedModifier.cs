/*
 * A MonoBehaviour carrying a speed multiplier, 1 by default, with handlers for trigger and
 * collision enter and exit.
 */
using UnityEngine;

public class SpeedModifier : MonoBehaviour {
	
	public float speedModifier = 1f;
	
	private void OnTriggerEnter(Collider otherCollider) {
	}

	private void OnTriggerExit(Collider otherCollider) {
	}
	
	private void OnCollisionEnter(Collision collision) {
	}

	private void OnCollisionExit(Collision collision) {
	}
}
