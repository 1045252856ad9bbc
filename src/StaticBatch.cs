/*
 * A MonoBehaviour implementing UISpawner.PostLoadMessage with an activated flag, true by default.
 */
using UnityEngine;

public class StaticBatch : MonoBehaviour, UISpawner.PostLoadMessage {

	public bool activated = true;
	
	private void Awake() {
	}
	
	private void OnDestroy() {
	}

	public void OnPostLoad() {
	}
}
