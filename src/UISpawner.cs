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
}
