/*
 * Tests how the game keeps progress. It covers persistent singletons that survive scene loads and
 * drop duplicates, per-level high scores and their binary records, and the level data manager that
 * saves, reloads and shows chapter totals. It also covers the save-event trigger, XP ranks and
 * show-once popups. Each test begins with Engine.Reset and builds objects inactive wherever fields
 * must be set before Awake. It then calls Engine.Step to run the wake, start and update passes the
 * components need. Results are read through public members, text meshes, PlayerPrefs and the two
 * small recorder components.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Scene;

public class ProgressTests
{
	// Receives the messages PersistantDataSingleton sends to the components on its object.
	public class DataMessageRecorder : MonoBehaviour
	{
		/// <summary>
		/// Message names are kept in arrival order, so the test can check both which messages
		/// arrived and their order.
		/// </summary>
		public List<string> received = new List<string>();
		void OnRetainData() { received.Add("OnRetainData"); }
		void OnDoNotRetainData() { received.Add("OnDoNotRetainData"); }
		void OnRetainPowerupsOnlyData() { received.Add("OnRetainPowerupsOnlyData"); }
	}

	/// <summary>
	/// Counts calls to OnLoaded, which the test registers as a level-data-loaded delegate, to show
	/// the manager calls it once per load.
	/// </summary>
	public class LoadedCounter : MonoBehaviour
	{
		public int loaded;
		public void OnLoaded() { loaded++; }
	}

	// The persistent data object as a scene would hold it: the manager with one LevelData child per
	// level (scenes 2 to 13, two chapters of six), three medal thresholds each.
	static GameObject LevelDataPrefab()
	{
		// A template: each test instantiates it for a fresh manager, so reloading from files can
		// be checked with a second copy of the same setup.
		GameObject prefab = Engine.Prefab("_PersistantDataManager");
		prefab.tag = "PersistantLevelDataManager";
		// Twelve children match chapterCount 2 × chapterLevelCount 6, and sceneIndexStart 2 maps
		// level i to scene i + 2, so L0 is scene 2 and L1 is scene 3.
		for (int i = 0; i < 12; i++)
		{
			LevelData data = Child<LevelData>(prefab, "Level" + i);
			data.levelID = "L" + i;
			data.displayName = "Level " + i;
			// Three thresholds per level give at most three medals, so a six-level chapter counts
			// out of 18, the denominator in the "0/18" and "5/18" texts.
			data.medalAwardValues = new int[] { 100, 200, 300 };
		}
		prefab.AddComponent<PersistantDataSingleton>();
		PersistantLevelDataManager manager = prefab.AddComponent<PersistantLevelDataManager>();
		manager.sceneIndexStart = 2;
		manager.firstLevelSceneIndex = 2;
		manager.chapterLevelCount = 6;
		manager.chapterCount = 2;
		// Starts empty; the LevelDataLoadedListener on each chapter display adds its object here,
		// as the first assertion of the save test shows.
		manager.levelDataLoadedListeners = new GameObject[0];
		return prefab;
	}

	static TextMesh Text(string name)
	{
		return new GameObject(name).AddComponent<TextMesh>();
	}

	// Chapter 1 totals, told when the level data is loaded.
	static GameObject ChapterDisplay()
	{
		// Built inactive so the chapter and text fields are set before the components wake;
		// activating it puts the object into the manager's listener list.
		GameObject display = Inactive("ChapterDisplay");
		ChapterHighscoreDisplay highscore = display.AddComponent<ChapterHighscoreDisplay>();
		highscore.scoreDisplay = Text("Score");
		highscore.modeType = GameModes.Classic;
		highscore.chapterIndex = 1;
		ChapterMedalCounter medals = display.AddComponent<ChapterMedalCounter>();
		medals.chapterName = Text("Name");
		medals.medalCounter = Text("Medals");
		medals.chapterNumber = 1;
		display.AddComponent<LevelDataLoadedListener>();
		display.SetActive(true);
		return display;
	}

	static MusicController Music()
	{
		GameObject gameObject = Inactive("Music");
		// Inactive until musicSource is set, so the controller wakes with its audio source in
		// place.
		MusicController music = gameObject.AddComponent<MusicController>();
		music.musicSource = gameObject.AddComponent<AudioSource>();
		gameObject.SetActive(true);
		return music;
	}

	[Fact]
	public void KeptSingletonsSurviveLoadsAndDropDuplicates()
	{
		Engine.Reset();
		Engine.levelNames = new string[] { "Start", "Menu" };
		// This is the instance that must survive; the recorder on the same object hears the data
		// messages sent through kept.
		GameObject data = new GameObject("_PersistantDataManager");
		PersistantDataSingleton kept = data.AddComponent<PersistantDataSingleton>();
		DataMessageRecorder recorder = data.AddComponent<DataMessageRecorder>();
		GameObject duplicate = new GameObject("_PersistantDataManager");
		PersistantDataSingleton extra = duplicate.AddComponent<PersistantDataSingleton>();

		SaveGameManager save = new GameObject("SaveGame").AddComponent<SaveGameManager>();
		SaveGameManager saveDuplicate = new GameObject("SaveGame").AddComponent<SaveGameManager>();
		AudioControllerSingleton oldAudio = new GameObject("Audio").AddComponent<AudioControllerSingleton>();
		AudioControllerSingleton newAudio = new GameObject("Audio").AddComponent<AudioControllerSingleton>();
		AnalyticsManager analytics = new GameObject("Analytics").AddComponent<AnalyticsManager>();
		AnalyticsManager analyticsDuplicate = new GameObject("Analytics").AddComponent<AnalyticsManager>();
		AmbientSoundController oldAmbient = new GameObject("Ambient").AddComponent<AmbientSoundController>();
		AmbientSoundController newAmbient = new GameObject("Ambient").AddComponent<AmbientSoundController>();
		MusicController music = Music();
		MusicController laterMusic = Music();
		// One step runs the wake pass. The data manager, save and analytics singletons lose their
		// second instance, while audio and ambient lose the older one and keep the newer.
		Engine.Step(0.1f);

		// Destroyed Unity objects compare equal to null under Unity's overloaded ==, which is why
		// these asserts test == null rather than using Assert.Null.
		Assert.True(duplicate == null);
		Assert.True(saveDuplicate == null);
		Assert.True(analyticsDuplicate == null);
		Assert.True(oldAudio == null);
		Assert.False(newAudio == null);
		Assert.True(oldAmbient == null);
		Assert.False(newAmbient == null);

		// After loading scene 1 the kept singletons and the first music controller are still
		// alive, and the second music controller is gone.
		Application.LoadLevel(1);
		Assert.False(kept == null);
		Assert.False(save == null);
		Assert.False(analytics == null);
		Assert.False(music == null);
		Assert.True(laterMusic == null);

		// Each call sends its matching On… message to the components on the same object, so the
		// recorder sees all three in call order.
		kept.RetainData();
		kept.DoNotRetainData();
		kept.RetainPowerupsOnlyData();
		Assert.Equal(new string[] { "OnRetainData", "OnDoNotRetainData", "OnRetainPowerupsOnlyData" }, recorder.received.ToArray());
	}

	[Fact]
	public void SetHighscoreKeepsFirstThenHigherInGameOnly()
	{
		Engine.Reset();
		LevelSaveData level = new LevelSaveData();
		// The arguments are scene index, level ID and unlocked flag, which the round-trip test
		// reads back as sceneIndex, levelID and unlocked.
		level.Initialise(2, "L0", true);

		// With the in-game flag, a lower score (90 after 120) is ignored and a higher one (150)
		// replaces it.
		level.SetHighscore(120, GameModes.Classic, true);
		level.SetHighscore(90, GameModes.Classic, true);
		Assert.Equal(120, level.GetHighscore(GameModes.Classic));
		level.SetHighscore(150, GameModes.Classic, true);
		Assert.Equal(150, level.GetHighscore(GameModes.Classic));

		// The two-argument form only marks the mode as set.
		level.SetHighscore(500, GameModes.Classic);
		Assert.Equal(150, level.GetHighscore(GameModes.Classic));
		// Survival never got an in-game score, so only marking it leaves the score at 0.
		level.SetHighscore(40, GameModes.Survival);
		Assert.Equal(0, level.GetHighscore(GameModes.Survival));

		// Each level keeps its own arcade score.
		LevelSaveData other = new LevelSaveData();
		other.Initialise(3, "L1", false);
		level.SetHighscore(300, GameModes.Arcade, true);
		other.SetHighscore(100, GameModes.Arcade, true);
		Assert.Equal(300, level.GetHighscore(GameModes.Arcade));
		Assert.Equal(100, other.GetHighscore(GameModes.Arcade));
	}

	[Fact]
	public void ScoreAndUnlockRecordsRoundTrip()
	{
		Engine.Reset();
		LevelSaveData level = new LevelSaveData();
		level.Initialise(5, "L3", true);
		level.SetHighscore(120, GameModes.Classic, true);
		level.SetHighscore(7, GameModes.Precision, true);
		level.SetHighscore(300, GameModes.Arcade, true);
		level.SetHighscore(99, GameModes.Timebomb, true);
		level.SetHighscore(40, GameModes.Survival, true);

		// Scores and the unlock flag are written as two records, one after the other, and are read
		// back in the same order.
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		level.WriteScores(ref writer);
		level.WriteUnlocked(ref writer);
		writer.Flush();
		stream.Position = 0;
		BinaryReader reader = new BinaryReader(stream);

		// A record read onto another level takes the file's identity with its scores.
		LevelSaveData loaded = new LevelSaveData();
		loaded.Initialise(6, "L4", false);
		LevelSaveData.Read(loaded, ref reader);
		LevelSaveData.ReadUnlocked(loaded, ref reader);

		Assert.Equal("L3", loaded.levelID);
		Assert.Equal(5, loaded.sceneIndex);
		Assert.True(loaded.unlocked);
		Assert.Equal(120, loaded.GetHighscore(GameModes.Classic));
		Assert.Equal(7, loaded.GetHighscore(GameModes.Precision));
		Assert.Equal(300, loaded.GetHighscore(GameModes.Arcade));
		Assert.Equal(40, loaded.GetHighscore(GameModes.Survival));
		// Timebomb is always written as zero.
		Assert.Equal(0, loaded.GetHighscore(GameModes.Timebomb));
		// Position equals Length, so the two reads consume exactly what the two writes produced,
		// with nothing left over.
		Assert.Equal(stream.Length, stream.Position);
	}

	[Fact]
	public void LevelProgressIsSavedLoadedAndShown()
	{
		Engine.Reset();
		GameObject prefab = LevelDataPrefab();
		GameObject data = (GameObject)Object.Instantiate(prefab);
		PersistantLevelDataManager manager = data.GetComponent<PersistantLevelDataManager>();

		GameObject display = ChapterDisplay();
		Assert.Equal(new GameObject[] { display }, manager.levelDataLoadedListeners);

		LoadedCounter counter = new GameObject("Counter").AddComponent<LoadedCounter>();
		manager.RegisterOnLevelDataLoadedDelegate(counter.OnLoaded);
		// Loading happens on the first step, not on instantiation, and the registered delegate
		// runs once at that point.
		Assert.False(manager.IsDataLoaded);
		Engine.Step(0.1f);
		Assert.True(manager.IsDataLoaded);
		Assert.Equal(1, counter.loaded);
		Assert.Equal("0", display.GetComponent<ChapterHighscoreDisplay>().scoreDisplay.text);
		Assert.Equal("0/18", display.GetComponent<ChapterMedalCounter>().medalCounter.text);

		// Only the first level starts unlocked.
		Assert.True(manager.IsLevelUnlocked(2));
		Assert.False(manager.IsLevelUnlocked(3));
		// The manager takes scene indices here, so 2 is L0 and 3 is L1.
		manager.SetHighscore(2, 250, GameModes.Classic);
		manager.SetHighscore(3, 300, GameModes.Classic);
		manager.SetHighscore(3, 50, GameModes.Arcade);
		manager.UnlockLevel(3);
		manager.UnlockChapterCompletely(1);
		// Raising the level-ended event makes the manager save, leaving two files in the
		// persistent data path.
		SaveGameManager.Trigger(SaveGameManager.onLevelEndedEvent, true);
		Assert.Equal(2, Directory.GetFiles(Application.persistentDataPath).Length);

		// A new manager loads the files back.
		Object.DestroyImmediate(data);
		manager = ((GameObject)Object.Instantiate(prefab)).GetComponent<PersistantLevelDataManager>();
		display = ChapterDisplay();
		Engine.Step(0.1f);
		Assert.Equal(300, manager.GetHighScore(3, GameModes.Classic));
		Assert.Equal(50, manager.GetHighScore(3, GameModes.Arcade));
		// Scene 2 only ever had a Classic score, so its Arcade score reads 0.
		Assert.Equal(0, manager.GetHighScore(2, GameModes.Arcade));
		Assert.True(manager.IsLevelUnlocked(3));
		// UnlockChapterCompletely(1) counts chapters from zero: scenes 8 and 13, the ends of the
		// second chapter, come back unlocked while scene 4 stays locked.
		Assert.False(manager.IsLevelUnlocked(4));
		Assert.True(manager.IsLevelUnlocked(8));
		Assert.True(manager.IsLevelUnlocked(13));
		// Chapter 1 here is scenes 2 to 7, in Classic: 250 + 300 = 550 points. Medals are 2 for
		// 250 and 3 for 300 against 100/200/300, so reaching a threshold earns it, and Arcade's 50
		// earns none.
		Assert.Equal("550", display.GetComponent<ChapterHighscoreDisplay>().scoreDisplay.text);
		Assert.Equal("5/18", display.GetComponent<ChapterMedalCounter>().medalCounter.text);
		// A display enabled once the data is in counts at once.
		Assert.Equal("5/18", ChapterDisplay().GetComponent<ChapterMedalCounter>().medalCounter.text);
	}

	[Fact]
	public void LevelDataFollowsTheLoadedScene()
	{
		Engine.Reset();
		// These names make scene indices 2 and 3 the first two level scenes.
		Engine.levelNames = new string[] { "Start", "Menu", "Level0", "Level1" };
		PersistantLevelDataManager manager = ((GameObject)Object.Instantiate(LevelDataPrefab())).GetComponent<PersistantLevelDataManager>();
		Engine.Step(0.1f);
		// Before a level scene is loaded, both lookups return null.
		Assert.Null(manager.LevelData);
		Assert.Null(manager.GetCurrentSelectedPersistentLevelData());

		// Scene 3 minus sceneIndexStart 2 gives level 1, hence L1 and its display name "Level 1".
		Application.LoadLevel(3);
		Assert.Equal("L1", manager.LevelData.levelID);
		Assert.Equal("Level 1", manager.GetCurrentSelectedPersistentLevelData().displayName);
		// lockedState matches the start state: L0 open, L1 locked.
		Assert.True(manager.persistantLevelDataList[1].lockedState);
		Assert.False(manager.persistantLevelDataList[0].lockedState);

		// Tally categories: a medal per full target, the rest as fill.
		PersistantLevelData level = manager.persistantLevelDataList[manager.currentLevelIndex];
		// A target of 100 and a score of 450 hold four full targets. Three of them reach Gold, the
		// fourth becomes extra 1, and the remaining 50 of 100 gives percent 0.5.
		level.targetScores[0] = 100;
		level.scores[0] = 450;
		MedalType medalType;
		int target, current, extra;
		float percent;
		manager.CalcMedalInfo(0, out medalType, out target, out current, out percent, out extra);
		Assert.Equal(MedalType.Gold, medalType);
		Assert.Equal(1, extra);
		Assert.Equal(0.5f, percent);
		// Category 1 has no target or score set, so it gives no medal and zero fill.
		manager.CalcMedalInfo(1, out medalType, out target, out current, out percent, out extra);
		Assert.Equal(MedalType.None, medalType);
		Assert.Equal(0f, percent);
	}

	[Fact]
	public void TriggerRunsSubscribersOnceWithThePlayer()
	{
		Engine.Reset();
		GameObject saveObject = new GameObject("SaveGame");
		SaveGameManager save = saveObject.AddComponent<SaveGameManager>();
		// The authentication message stores "player1" on the manager, and Trigger passes it to
		// each handler as the player ID.
		saveObject.SendMessage("OnAuthenticationChanged", "player1");

		List<string> calls = new List<string>();
		System.Action<string, string, bool> handler = (playerID, deviceID, authenticated) => calls.Add(playerID + ":" + authenticated);
		System.Action<string, string, bool> handlers = null;
		// The same handler is registered twice, yet one trigger records one call, so it is held
		// only once.
		SaveGameManager.RegistrationHelper(ref handlers, handler);
		SaveGameManager.RegistrationHelper(ref handlers, handler);
		SaveGameManager.Trigger(handlers, true);
		Assert.Equal(new string[] { "player1:True" }, calls.ToArray());

		// disableTrigger on the manager instance stops Trigger from calling any handler.
		save.disableTrigger = true;
		SaveGameManager.Trigger(handlers, true);
		Assert.Single(calls);
	}

	[Fact]
	public void AddedXPRaisesRankAndTheBarShowsIt()
	{
		Engine.Reset();
		GameObject rankObject = Inactive("Rank");
		RankManager rank = rankObject.AddComponent<RankManager>();
		// With thresholds 0, 100 and 300, 150 XP is rank 1 with a base of 100. That rank spans 300
		// − 100 = 200 XP.
		rank.rankXPThresholds = new float[] { 0, 100, 300 };
		rank.rankDisplayNames = new string[] { "Private", "Corporal", "Sergeant" };
		rankObject.SetActive(true);
		GameObject barObject = Inactive("Bar");
		RankXPBar bar = barObject.AddComponent<RankXPBar>();
		bar.rankNameDisplay = Text("RankName");
		barObject.SetActive(true);

		// After an achievement the rank event also writes the XP counter.
		SaveGameManager.Trigger(SaveGameManager.onAchievementCompletedEvent, false);
		RankManager.AddXP(150);
		// XP is kept in PlayerPrefs under ID_XP.
		Assert.Equal(150, PlayerPrefs.GetInt("ID_XP"));
		Assert.Equal(1, RankManager.GetRank());
		Assert.Equal(100, RankManager.GetXPOfCurrentRank());
		Assert.Equal(200, RankManager.GetRequiredXP());
		Assert.Equal("Corporal", bar.rankNameDisplay.text);

		// 300 XP reaches the last threshold, rank 2, and the bar's name text follows.
		RankManager.AddXP(150);
		Assert.Equal(2, RankManager.GetRank());
		Assert.Equal("Sergeant", bar.rankNameDisplay.text);
	}

	[Fact]
	public void ShownPopupsAreSavedLoadedAndReset()
	{
		Engine.Reset();
		// Seeds two shown popups as a pipe-separated list.
		PlayerPrefs.SetString("ID_POPUPS_SHOWN", "intro|cover");
		// As the boot has them: the menus' reset button wakes before the persistent data.
		ResetTutorials reset = new GameObject("Reset").AddComponent<ResetTutorials>();
		PersistentShowOncePopupData popups = new GameObject("Popups").AddComponent<PersistentShowOncePopupData>();
		Engine.Step(0.1f);

		// Marking "cover" again adds nothing, while "grenade" is appended.
		popups.MarkPopupAsShown("cover");
		popups.MarkPopupAsShown("grenade");
		Assert.Equal("intro|cover|grenade", PlayerPrefs.GetString("ID_POPUPS_SHOWN"));

		// The reset removes the key, and the popup object starts its list over, so "intro" is then
		// stored alone.
		reset.ResetSaveData();
		Assert.False(PlayerPrefs.HasKey("ID_POPUPS_SHOWN"));
		popups.MarkPopupAsShown("intro");
		Assert.Equal("intro", PlayerPrefs.GetString("ID_POPUPS_SHOWN"));
	}
}
