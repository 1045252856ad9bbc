/*
 * A MonoBehaviour that also implements UISpawner.PostLoadMessage. It is configured with shake
 * animation clips, fall-off start and end distances, collision minimum and maximum values, and a
 * ShakeEvent that selects Start, becoming visible or collision. It keeps a camera object and a
 * CameraShake reference.
 */
using UnityEngine;

public class ShakeCameraEffect : MonoBehaviour, UISpawner.PostLoadMessage {

	public enum ShakeEvent {
		Start,
		OnBecameVisible,
		OnCollision
	}
	
	public AnimationClip[] shakeAnimations;
	public float fallOffEndDistance = 10f;
	public float fallOffStartDistance = 0f;
	public float collisionMax = 500f;
	public float collisionMin = 100f;
	public ShakeEvent shakeEvent = ShakeEvent.Start;

	private GameObject cam;
	private CameraShake cameraShake;

	private void Awake() {
	}

	private void OnDestroy() {
	}

	public void OnPostLoad() {
	}

	private void Shake(float violence) {
	}

	private void Start() {
	}

	private void OnBecameVisible() {
	}

	private void OnCollisionEnter(Collision collision) {
	}
}
