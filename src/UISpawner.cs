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
	private static List<PostLoadMessage> currentPostLoadingMessageObjects;
	private static bool postLoadingCalled;
	private static HashSet<PostLoadMessage> postLoaded = new HashSet<PostLoadMessage>();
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
		// The managers the menus use come up before the menus.
		foreach(GameObject prefab in new GameObject[] { saveGameManager, sharedParticles, preallocatedObjects,
			persistantDataManager, audioController, dayNightCycle, achievements, storeItems, dynamicBinPrefab,
			analyticsManager, socialNetworkManager, uiManager }) {
			if(prefab != null) {
				GameObject instance = (GameObject)Instantiate(prefab);
				instance.name = prefab.name;
				DontDestroyOnLoad(instance);
			}
		}
	}
	
	// After every Awake of the level: each PostLoadMessage script that woke in it, registered or not, gets
	// OnPostLoad once; a kept one does not get it again at later levels.
	void Start() {
		postLoadingCalled = true;
		postLoaded.RemoveWhere(script => (Object)script == null);
		currentPostLoadingMessageObjects = new List<PostLoadMessage>(postLoadingMessageObjects ?? new List<PostLoadMessage>());
		foreach(Object script in FindObjectsOfType(typeof(MonoBehaviour))) {
			if(script is PostLoadMessage) {
				currentPostLoadingMessageObjects.Add((PostLoadMessage)script);
			}
		}
		if(postLoadingMessageObjects != null) {
			postLoadingMessageObjects.Clear();
		}
		foreach(PostLoadMessage postLoadMessage in currentPostLoadingMessageObjects) {
			if(postLoaded.Add(postLoadMessage)) {
				postLoadMessage.OnPostLoad();
			}
		}
	}
	
	void OnDestroy() {
		postLoadingCalled = false;
	}
	
	// Registered after the level's post load, an object gets OnPostLoad at once.
	public static void RegisterPostLoadMessageObject(PostLoadMessage postLoadMessage) {
		if(postLoadingCalled) {
			postLoaded.Add(postLoadMessage);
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
