// The start: plays the engine's part. It builds in code what the game's first scene holds (a UISpawner
// whose prefabs carry the managers, level data for two chapters, the menus), runs the player loop for a
// few seconds of game time and prints what came up.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Engine.Reset();
		// Level names by scene index: 0 "StartScreen", 1 "BaseCamp", the six levels at 2 to 7
		// ("Jungle Drop" to "Chopper Ridge") and "LevelComplete" at 8; PersistentData reads
		// levelNames[2 + i] for the six levels.
		Engine.levelNames = new string[] { "StartScreen", "BaseCamp", "Jungle Drop", "River Run", "Temple Gate",
			"Rope Bridge", "Boulder Pass", "Chopper Ridge", "LevelComplete" };
		// Every level scene holds its LevelSettings.
		Engine.onLevelLoading = delegate(int level) {
			// Scenes from index 2 up are levels, matching sceneIndexStart below. The Find check
			// stops a second "LevelSettings" object from being added when one is already there.
			if (level >= 2 && GameObject.Find("LevelSettings") == null) new GameObject("LevelSettings").AddComponent<ApplicationSettings>();
		};

		UISpawner spawner = Inactive("UISpawner").AddComponent<UISpawner>();
		spawner.spawnScene = true;
		spawner.saveGameManager = Prefab("_SaveGameManager", typeof(SaveGameManager));
		spawner.persistantDataManager = PersistentData();
		spawner.audioController = Prefab("_AudioSystem", typeof(AudioControllerSingleton));
		// The audio prefab also carries the MusicController, which plays through its own
		// AudioSource on the same object.
		MusicController music = spawner.audioController.AddComponent<MusicController>();
		music.musicSource = spawner.audioController.AddComponent<AudioSource>();
		spawner.audioController.tag = "MusicController";
		spawner.analyticsManager = Prefab("_AnalyticsManager", typeof(AnalyticsManager));
		spawner.socialNetworkManager = Prefab("_SocialNetworkManager", typeof(SocialNetworkSharing));
		spawner.achievements = Prefab("_Achievements", typeof(InGameAchievementControl));
		spawner.achievements.tag = "AchievementControl";
		spawner.uiManager = Menus();
		spawner.gameObject.SetActive(true);

		Engine.Run(3f);

		PersistantLevelDataManager levels = PersistantLevelDataManager.GetDataManager();
		// Indexing [0] needs at least one UIMenuManager to exist after the run.
		UIMenuManager menus = UnityEngine.Object.FindObjectsOfType(typeof(UIMenuManager))[0] as UIMenuManager;
		Console.WriteLine("Boot report after " + Time.time.ToString("0.0") + " s of game time");
		Console.Write("Kept objects:");
		foreach (string name in new string[] { "_SaveGameManager", "_PersistantDataManager", "_AudioSystem",
			"_AnalyticsManager", "_SocialNetworkManager", "_Achievements", "_MissionControl" })
		{
			// A name is marked "(missing)" when GameObject.Find returns null for it.
			Console.Write(" " + name + (GameObject.Find(name) != null ? "" : "(missing)"));
		}
		Console.WriteLine();
		Console.WriteLine("Level data loaded: " + levels.levelsLoaded + ", save folder " + Application.persistentDataPath);
		for (int i = 0; i < levels.persistantLevelDataList.Length; i++)
		{
			// Data entry i belongs to scene sceneIndexStart + i. For example, i = 0 gives scene 2,
			// "Jungle Drop".
			int sceneIndex = levels.sceneIndexStart + i;
			Console.WriteLine("  " + sceneIndex + " " + levels.persistantLevelDataList[i].displayName
				+ (levels.IsLevelUnlocked(sceneIndex) ? "  unlocked" : "  locked")
				+ "  high score " + levels.GetHighScore(sceneIndex, GameModes.Classic));
		}
		Console.WriteLine("Coins: " + Wallet.GetCoins());
		int done = 0;
		// Counts only achievements marked complete, out of however many the control holds.
		foreach (InGameAchievement achievement in InGameAchievementControl.instance.achievements) if (achievement.complete) done++;
		Console.WriteLine("Achievements: " + done + "/" + InGameAchievementControl.instance.achievements.Length);
		Console.WriteLine("Menu shown: " + (menus.currentMenu != null ? menus.currentMenu.name : "none"));
	}

	static GameObject Inactive(string name)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(false);
		return gameObject;
	}

	static GameObject Prefab(string name, Type component)
	{
		GameObject prefab = Engine.Prefab(name);
		prefab.AddComponent(component);
		return prefab;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = Engine.Prefab(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// The persistent data: level progress (two chapters of three levels), the wallet and the leaderboards.
	static GameObject PersistentData()
	{
		GameObject prefab = Prefab("_PersistantDataManager", typeof(PersistantDataSingleton));
		// Tagged so the level data manager can be found by this tag.
		prefab.tag = "PersistantLevelDataManager";
		PersistantLevelDataManager levels = prefab.AddComponent<PersistantLevelDataManager>();
		levels.chapterNames = new string[] { "Jungle", "Mountains" };
		// Two chapters of three levels give six levels, which is the 6 in the loop below.
		levels.chapterCount = 2;
		levels.chapterLevelCount = 3;
		// Both values are 2 because scene 2 is the first level.
		levels.sceneIndexStart = 2;
		levels.firstLevelSceneIndex = 2;
		levels.chapterUnlockStoreItemIDs = new string[] { "CHAPTER_1", "CHAPTER_2" };
		for (int i = 0; i < 6; i++)
		{
			// The children are Level1 to Level6, with ids LEVEL_1 to LEVEL_6 and display names
			// taken from levelNames[2] to levelNames[7].
			LevelData level = Child(prefab, "Level" + (i + 1)).AddComponent<LevelData>();
			level.levelID = "LEVEL_" + (i + 1);
			level.displayName = Engine.levelNames[2 + i];
			// Every level gets the same three medal values: 10, 20 and 30.
			level.medalAwardValues = new int[] { 10, 20, 30 };
		}
		prefab.AddComponent<Wallet>();
		prefab.AddComponent<LeaderboardManager>().levelData = levels;
		return prefab;
	}

	// The menus and mission control: a start menu and a level select that lists the unlocked levels.
	static GameObject Menus()
	{
		GameObject prefab = Prefab("_MissionControl", typeof(UIMenuManager));
		UIMenuManager menus = prefab.GetComponent<UIMenuManager>();
		menus.rootMenu = Child(prefab, "StartMenu").AddComponent<UIMenu>();
		GameObject levelSelect = Child(prefab, "LevelSelect");
		levelSelect.AddComponent<UIMenu>();

		// The child names "Position" and "Text" must match buttonPositionNodeName and
		// buttonTextNodeName set below.
		GameObject button = Engine.Prefab("LevelButton");
		Child(button, "Position");
		Child(button, "Text").AddComponent<TextMesh>();
		LevelSelectButtons buttons = levelSelect.AddComponent<LevelSelectButtons>();
		buttons.LevelButtonPrefab = button;
		buttons.levelButtonParent = levelSelect.transform;
		buttons.buttonPositionNodeName = "Position";
		buttons.buttonTextNodeName = "Text";
		buttons.uiMenuManager = menus;

		MissionControl missionControl = prefab.AddComponent<MissionControl>();
		missionControl.uiManager = menus;
		// The start menu is the base camp menu, and baseCamp names the scene at index 1.
		missionControl.baseCampMenu = menus.rootMenu;
		missionControl.levelSelect = levelSelect.GetComponent<UIMenu>();
		missionControl.baseCamp = "BaseCamp";
		return prefab;
	}
}
