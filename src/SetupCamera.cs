/*
 * A MonoBehaviour holding a tag string, "Camera Follow" by default, with an Awake handler.
 */
using UnityEngine;

public class SetupCamera : MonoBehaviour {

	public string followObjectTag = "Camera Follow";

	private void Awake() {
	}
}
