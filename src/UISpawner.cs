using UnityEngine;
using System.Collections.Generic;

public partial class UISpawner : MonoBehaviour {
	public interface PostLoadMessage {
		void OnPostLoad();
	}
	
	public GameObject saveGameManager;
	public GameObject uiManager;
	public GameObject sharedParticles;
	public GameObject preallocatedObjects;
	public GameObject persistantDataManager;
	public GameObject audioController;
	public GameObject dayNightCycle;
	public GameObject achievements;
	public GameObject storeItems;
	public GameObject dynamicBinPrefab;
	public GameObject analyticsManager;
	public GameObject socialNetworkManager;
	
	public bool spawnScene;
	private bool testSpawnScene;
	
	private static List<PostLoadMessage> postLoadingMessageObjects;
	private static List<PostLoadMessage> postLoadingMessageObjects2;
	private static bool postLoadingCalled;
	private static bool spawned;
	private static bool spawnSceneActive = false;
	
	// The prefabs are spawned once for the whole game and kept across level loads, under their own
	// names (scripts find "_PersistantDataManager", "_MissionControl"... by name).
	void Awake() {
		postLoadingCalled = false;
		if(spawned || !spawnScene) {
			return;
		}
		spawned = true;
		foreach(GameObject prefab in new GameObject[] { saveGameManager, uiManager, sharedParticles, preallocatedObjects,
			persistantDataManager, audioController, dayNightCycle, achievements, storeItems, dynamicBinPrefab,
			analyticsManager, socialNetworkManager }) {
			if(prefab != null) {
				GameObject instance = (GameObject)Instantiate(prefab);
				instance.name = prefab.name;
				DontDestroyOnLoad(instance);
			}
		}
	}
	
	// After every Awake of the level: each registered PostLoadMessage gets OnPostLoad once.
	void Start() {
		postLoadingCalled = true;
		if(postLoadingMessageObjects == null) {
			return;
		}
		postLoadingMessageObjects2 = new List<PostLoadMessage>(postLoadingMessageObjects);
		postLoadingMessageObjects.Clear();
		foreach(PostLoadMessage postLoadMessage in postLoadingMessageObjects2) {
			postLoadMessage.OnPostLoad();
		}
	}
	
	void OnDestroy() {
		postLoadingCalled = false;
	}
	
	// Registered after the level's post load, an object gets OnPostLoad at once.
	public static void RegisterPostLoadMessageObject(PostLoadMessage postLoadMessage) {
		if(postLoadingCalled) {
			postLoadMessage.OnPostLoad();
			return;
		}
		if(postLoadingMessageObjects == null) {
			postLoadingMessageObjects = new List<PostLoadMessage>();
		}
		if(!postLoadingMessageObjects.Contains(postLoadMessage)) {
			postLoadingMessageObjects.Add(postLoadMessage);
		}
	}
	
	public static void RegisterPostLoad(PostLoadMessage postLoadMessage) {
		RegisterPostLoadMessageObject(postLoadMessage);
	}
	
	public static void UnregisterPostLoadMessageObject(PostLoadMessage postLoadMessage) {
		if(postLoadingMessageObjects != null) {
			postLoadingMessageObjects.Remove(postLoadMessage);
		}
	}
	
	// The spawned UI managers are up.
	public static bool IsUimFeatureOperational() {
		return spawned;
	}
}
