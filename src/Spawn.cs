/*
 * A MonoBehaviour with serialisable SpawnParameters: a spawn location or a flag to use the
 * player's position, a camera Y reset flag, a checkpoint type (None by default) and a day-night
 * lighting clip. It handles trigger and collision enter and exit.
 */
using UnityEngine;

// Checkpoint system:
// A checkpoint clears the following (based on checkpoint system):
//	* Red lights
//	* Bullets
public class Spawn : MonoBehaviour {

	[System.Serializable]
	public class SpawnParameters {
		public Transform spawnLocation;
		public bool usePlayerPosition = false;
		public bool resetCameraY = false;
		public CheckpointType checkpointType = CheckpointType.None;
		public AnimationClip dayNightLightingAnimation;
	}
	
	public enum CheckpointType {
		None,
		DropOff,
		Instant
	}
	
	public SpawnParameters spawnParameters;

	private void Awake() {
	}

	private void OnTriggerEnter(Collider otherCollider) {
	}

	private void OnTriggerExit(Collider otherCollider) {
	}
	
	private void OnCollisionEnter(Collision collision) {
	}

	private void OnCollisionExit(Collision collision) {
	}
}
