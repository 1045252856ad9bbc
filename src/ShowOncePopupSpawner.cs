using UnityEngine;

// Simillar to ShootableSpawner but spawns a popup object either OnShot, OnShotInCover, OnShotRunning, OnPickedUp
public class ShowOncePopupSpawner : MonoBehaviour {

	// An enum describe how/when the button  is shown
	public enum ShowEvent {
		OnShot,
		OnShotInCover,
		OnShotRunning,
		PickedUp,
		LastHealthCover,
		LastHealthRunning,
		OnStart
	}

	public GameObject popupPrefab;
	public SpawnObject spawnObject;
	public ShowEvent showWhen = ShowEvent.OnShot;
	public string parentTransformName;
	public Health.DamageType damageType;
	public float delay = 0f;
	public bool showOnce = true;
	public bool sharedSpawn = false;
	public float sharedSpawnTimeOut = 1f;

	private PersistentShowOncePopupData showOncePopupData;
	private PlayerMovement playerMovement;

	private static float sharedSpawnLastTime = 0;

	void Awake() {
	}

	private void Start() {
	}

	public void SetPopupPrefab(GameObject prefab) {
	}

	public void SetSpawnTransform(string parentNodeName) {
	}

	private void OnDamaged(Health.OnDamagedParameters parameters) {
	}

	private void OnPickedUp() {
	}

	public void ShowMe() {
	}

	// Spawns a copy of prefab; with showOnce, the popup is recorded as shown.
	public GameObject SpawnPopup(GameObject prefab, Vector3 position, Quaternion rotation, bool showOnce) {
		GameObject popup = (GameObject)Instantiate(prefab, position, rotation);
		if(showOnce) {
			PersistentShowOncePopupData.PersistentDataSingleton.MarkPopupAsShown(prefab.name);
		}
		return popup;
	}
}
