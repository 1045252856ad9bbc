/*
 * Tests the online-services layer against stub service classes. It covers leaderboard submission
 * and the cached player rankings, achievement reporting and reset, the leaderboard launcher and
 * listener registration, web-page buttons, analytics sessions and events, and sharing from the
 * score tally. GameCenter's identifier, scores, achievements and shown view are static, so
 * ResetService clears them along with Engine.Reset. Private fields with no public getter are read
 * by reflection through Field. Scores and achievements reach the stub only for a signed-in player
 * with Application.isEditor false.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Scene;

public class ServicesTests
{
	/// <summary>
	/// Passing a System.Type reads a static field of that type; any other object reads an instance
	/// field of its runtime type. A misspelt name makes GetField return null, so the call then
	/// throws a NullReferenceException.
	/// </summary>
	static object Field(object target, string name)
	{
		BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		return (target as System.Type ?? target.GetType()).GetField(name, flags).GetValue(target is System.Type ? null : target);
	}

	static void ResetService()
	{
		GameCenter.playerIdentifier = "";
		GameCenter.scores.Clear();
		GameCenter.achievements.Clear();
		GameCenter.shownView = null;
	}

	// Ten levels from scene 2 on, in chapters of five.
	static PersistantLevelDataManager LevelDataManager()
	{
		// Ten levels in chapters of five cover scenes 2 to 11, built inactive so the settings are
		// in place before Awake.
		GameObject managerObject = Inactive("_PersistantDataManager");
		for (int i = 0; i < 10; i++)
		{
			Child<LevelData>(managerObject, "Level" + i).levelID = "L" + i;
		}
		PersistantLevelDataManager manager = managerObject.AddComponent<PersistantLevelDataManager>();
		manager.sceneIndexStart = 2;
		manager.firstLevelSceneIndex = 2;
		manager.chapterLevelCount = 5;
		manager.chapterCount = 2;
		manager.levelDataLoadedListeners = new GameObject[0];
		managerObject.SetActive(true);
		return manager;
	}

	/// <summary>
	/// keys[i] pairs with ids[i], so both arrays must be the same length.
	/// </summary>
	static IDMapStringString Map(string[] keys, string[] ids)
	{
		IDMapStringString map = new IDMapStringString();
		map.keys = keys;
		map.ids = ids;
		return map;
	}

	static LeaderboardManager Leaderboards(PersistantLevelDataManager levelData)
	{
		GameObject managerObject = Inactive("Leaderboards");
		LeaderboardManager manager = managerObject.AddComponent<LeaderboardManager>();
		manager.levelData = levelData;
		// Keys are the mode, an underscore and the scene index, so SubmitOnlineScore(3, Survival)
		// looks up "Survival_3" and sends to "lb.survival.3".
		manager.gameCenterLeaderboardIDs = Map(new[] { "Survival_3", "Timebomb_3", "Classic_4" }, new[] { "lb.survival.3", "lb.timebomb.3", "lb.classic.4" });
		manager.steamLeaderboardIDs = new IDMapStringString();
		manager.gameCenterAchievementIDs = Map(new[] { "Marksman" }, new[] { "ach.marksman" });
		managerObject.SetActive(true);
		return manager;
	}

	static LeaderboardScore Score(string id, int score)
	{
		LeaderboardScore leaderboardScore = new LeaderboardScore();
		leaderboardScore.leaderBoardID = id;
		leaderboardScore.score = score;
		return leaderboardScore;
	}

	[Fact]
	public void SignedInPlayerSubmitsTheSavedHighScoreOutsideTheEditorOnly()
	{
		Engine.Reset();
		ResetService();
		PersistantLevelDataManager levelData = LevelDataManager();
		levelData.SetHighscore(3, 1200, GameModes.Survival);
		levelData.SetHighscore(3, 900, GameModes.Timebomb);
		LeaderboardManager manager = Leaderboards(levelData);

		// The first call has no signed-in player; the second is signed in but in the editor.
		// Neither sends anything.
		LeaderboardManager.SubmitOnlineScore(3, GameModes.Survival);
		GameCenter.playerIdentifier = "player1";
		Application.isEditor = true;
		LeaderboardManager.SubmitOnlineScore(3, GameModes.Survival);
		Assert.Empty(GameCenter.scores);

		Application.isEditor = false;
		LeaderboardManager.SubmitOnlineScore(3, GameModes.Survival);
		// Timebomb is mapped and has a saved 900, yet nothing is sent for it.
		LeaderboardManager.SubmitOnlineScore(3, GameModes.Timebomb);
		Assert.Equal(new Dictionary<string, int> { { "lb.survival.3", 1200 } }, GameCenter.scores);
		// A submitted score is also stored in the private ranking cache under its leaderboard ID.
		Dictionary<string, LeaderboardScore> rankings = (Dictionary<string, LeaderboardScore>)Field(manager, "playerRankings");
		Assert.Equal(1200, rankings["lb.survival.3"].score);
	}

	[Fact]
	public void AchievementsAreReportedAndResetOnlyForASignedInPlayerOutsideTheEditor()
	{
		Engine.Reset();
		ResetService();
		Leaderboards(LevelDataManager());

		// The first report has no player; the second is made in the editor. Neither is recorded.
		LeaderboardManager.ReportAchievement("Marksman", 50f, true);
		GameCenter.playerIdentifier = "player1";
		Application.isEditor = true;
		LeaderboardManager.ReportAchievement("Marksman", 60f, true);
		Assert.Empty(GameCenter.achievements);

		Application.isEditor = false;
		LeaderboardManager.ReportAchievement("Marksman", 100f, true);
		// A name with no mapping sends nothing.
		LeaderboardManager.ReportAchievement("Unmapped", 100f, true);
		Assert.Equal(new Dictionary<string, float> { { "ach.marksman", 100f } }, GameCenter.achievements);

		// In the editor the reset leaves the reported achievement; outside it, the reset clears
		// all of them.
		Application.isEditor = true;
		LeaderboardManager.GetLeaderboardManager().ResetAchievements();
		Assert.Single(GameCenter.achievements);
		Application.isEditor = false;
		LeaderboardManager.GetLeaderboardManager().ResetAchievements();
		Assert.Empty(GameCenter.achievements);
	}

	[Fact]
	public void RankingCacheIsRebuiltReplacedOrKeepsTheHigherScore()
	{
		Engine.Reset();
		ResetService();
		LeaderboardManager manager = Leaderboards(LevelDataManager());
		Dictionary<string, LeaderboardScore> rankings = (Dictionary<string, LeaderboardScore>)Field(manager, "playerRankings");
		GameCenter.playerIdentifier = "player1";
		GameCenter.scores["a"] = 500;
		GameCenter.scores["b"] = 50;

		// Retrieval fills the cache from the service's scores, a=500 and b=50.
		manager.RetrieveOnlineScoresForPlayer();
		// With a player ID, a loaded 450 below the cached 500 is ignored and a new "c" is added.
		// The one-argument form replaces b's 50 with 20 even though it is lower.
		manager.OnScoreForPlayerLoaded("player1", Score("a", 450));
		manager.OnScoreForPlayerLoaded("player1", Score("c", 10));
		manager.OnScoreForPlayerLoaded(Score("b", 20));
		Assert.Equal(500, rankings["a"].score);
		Assert.Equal(20, rankings["b"].score);
		Assert.Equal(10, rankings["c"].score);

		// A retrieval while signed in rebuilds the cache, dropping b and c and taking a=600. A
		// retrieval with no player leaves the cache as it was.
		GameCenter.scores.Remove("b");
		GameCenter.scores["a"] = 600;
		manager.RetrieveOnlineScoresForPlayer();
		GameCenter.playerIdentifier = "";
		manager.RetrieveOnlineScoresForPlayer();
		Assert.Equal(new[] { "a" }, new List<string>(rankings.Keys));
		Assert.Equal(600, rankings["a"].score);

		GameCenter.playerIdentifier = "player1";
		GameCenter.scores["lb.classic.4"] = 70;
		// The level-and-mode form fetches only the "Classic_4" leaderboard.
		manager.RetrieveOnlineScoresForPlayer(4, GameModes.Classic);
		Assert.Equal(70, rankings["lb.classic.4"].score);
	}

	[Fact]
	public void LauncherTellsTheMusicThenOpensTheViewAndTheManagerStaysRegisteredWhileEnabled()
	{
		Engine.Reset();
		ResetService();
		GameObject musicPrefab = Engine.Prefab("_AudioSystem");
		MusicController musicTemplate = musicPrefab.AddComponent<MusicController>();
		musicTemplate.musicSource = musicPrefab.AddComponent<AudioSource>();
		musicTemplate.ignoreActivatedClips = new AudioClip[0];
		// The controller is cloned from the template; this copy is the music the launcher tells.
		MusicController music = (MusicController)Object.Instantiate(musicTemplate);
		LeaderboardManager manager = Leaderboards(LevelDataManager());
		GameObject launcher = new GameObject("LeaderboardButton");
		launcher.AddComponent<LeaderboardLauncher>();
		Scoreboard.viewFromMenu = false;
		Engine.Step(0.1f);

		// Launching flags the music, marks the view as opened from the menu and shows the
		// leaderboard view.
		launcher.SendMessage("LaunchLeaderboards");
		Assert.True((bool)Field(music, "leaderboardsActivated"));
		Assert.True(Scoreboard.viewFromMenu);
		Assert.Equal("Leaderboard ", GameCenter.shownView);
		launcher.SendMessage("LaunchAchievements");
		Assert.Equal("Achievements", GameCenter.shownView);

		// The manager's object is in the static listener list while enabled and leaves it when
		// disabled.
		List<GameObject> listeners = (List<GameObject>)Field(typeof(PersistantGameCenterListener), "listeners");
		Assert.Contains(manager.gameObject, listeners);
		manager.enabled = false;
		Assert.DoesNotContain(manager.gameObject, listeners);
	}

	[Fact]
	public void WebPageButtonsHandTheirPagesToOpenURL()
	{
		Engine.Reset();
		GameObject buttons = new GameObject("WebButtons");
		buttons.AddComponent<LaunchWebPages>();

		// Only five of the nine buttons open a page, in button order; the others leave openedURLs
		// unchanged.
		foreach (string button in new[] { "LaunchGooglePlayStorePage", "LaunchLanriVikMoreGames", "LaunchPriraRiaGames", "LaunchFacebookPage", "LaunchTwitterFeed", "LaunchAppStorePage", "LaunchiOSStorePage", "LaunchMacHelpAndTips", "LaunchSteamGreenlight" })
		{
			buttons.SendMessage(button);
		}

		Assert.Equal(new[] { "market://details?id=YOUR_APP_ID", "http://store.publisher.example/apps/arcade.html", "http://www.studio.example/", "https://www.facebook.com/ExampleGame", "https://twitter.com/ExampleGame" }, Application.openedURLs);
	}

	[Fact]
	public void AnalyticsSessionAndTriggeredEventsReachTheService()
	{
		Engine.Reset();
		AnalyticsStub.received.Clear();
		GameObject analytics = new GameObject("Analytics");
		analytics.AddComponent<AnalyticsManager>();
		// A second manager adds no second StartSession, since the expected list has just one.
		new GameObject("SecondAnalytics").AddComponent<AnalyticsManager>();
		// Two pauses give one Idle, and the unpause gives one Resume.
		analytics.SendMessage("OnApplicationPause", true);
		analytics.SendMessage("OnApplicationPause", true);
		analytics.SendMessage("OnApplicationPause", false);

		StoreItem shotgun = new GameObject("Shotgun").AddComponent<StoreItem>();
		shotgun.itemName = "Shotgun";
		PlayerEquipment.Instance.equippedItems[PlayerEquipment.itemWeapon] = shotgun;
		GameObject armory = Inactive("Armory");
		AnalyticsEventTrigger trigger = armory.AddComponent<AnalyticsEventTrigger>();
		trigger.eventName = "Armory";
		trigger.customParameter1 = "Store";
		trigger.trackEquippedItems = true;
		// The event fires on Start during the step, and the page view fires on OnInputUp;
		// OnInputDown adds nothing to either.
		trigger.eventTriggerWhen = AnalyticsEventTrigger.TriggerWhen.OnStart;
		trigger.pageViewTriggerWhen = AnalyticsEventTrigger.TriggerWhen.OnInputUp;
		armory.SetActive(true);
		Engine.Step(0.1f);
		armory.SendMessage("OnInputDown", null);
		armory.SendMessage("OnInputUp", null);
		// The shared equipment instance is cleared so the shotgun does not reach later code.
		PlayerEquipment.Instance.equippedItems[PlayerEquipment.itemWeapon] = null;

		GameObject button = new GameObject("BuyButton");
		button.tag = "StoreButton";
		AnalyticsButtonEventTrigger buttonTrigger = button.AddComponent<AnalyticsButtonEventTrigger>();
		buttonTrigger.eventDetail = "Buy";
		buttonTrigger.eventTriggerWhen = AnalyticsButtonEventTrigger.TriggerWhen.OnInputDown;
		// This trigger fires on OnInputDown only, so the earlier OnInputUp sends nothing, and the
		// event carries the button's tag.
		button.SendMessage("OnInputUp", null);
		button.SendMessage("OnInputDown", null);
		analytics.SendMessage("OnApplicationQuit");

		Assert.Equal(new[] {
			"StartSession YOUR_ANALYTICS_APP_ID",
			"Idle",
			"Resume",
			"Event Armory|1 |None | None | Shotgun|Store",
			"PageView 1 |None | None | Shotgun|Store",
			"EventSection StoreButton|0|Buy|Other",
			"EndSession" }, AnalyticsStub.received);
	}

	[Fact]
	public void MissionEventsNameTheChapterSectionAndTheDifficulty()
	{
		Engine.Reset();
		AnalyticsStub.received.Clear();
		LevelDataManager();
		new GameObject("Analytics").AddComponent<AnalyticsManager>();
		DifficultySettings.Instance.currentDifficulty = DifficultyMode.Hard;

		// Scenes 27 and 1 come out as "Other". Every event carries the difficulty set just before
		// as Diff=Hard.
		AnalyticsHelper.ReportMissionEvent(2, AnalyticsHelper.Condition.Start);
		AnalyticsHelper.ReportMissionEvent(11, AnalyticsHelper.Condition.Failed);
		AnalyticsHelper.ReportMissionEvent(26, AnalyticsHelper.Condition.Accomplished);
		AnalyticsHelper.ReportMissionEvent(27, AnalyticsHelper.Condition.Retry);
		AnalyticsHelper.ReportMissionEvent(1, AnalyticsHelper.Condition.Restart);
		// Restored because DifficultySettings.Instance is shared with other tests.
		DifficultySettings.Instance.currentDifficulty = DifficultyMode.Normal;

		Assert.Equal(new[] {
			"StartSession YOUR_ANALYTICS_APP_ID",
			"Event Level 1 Start|Start|Level 1|Diff=Hard",
			"Event Level 2 Failed|Failed|Level 2|Diff=Hard",
			"Event Level 5 Accomplished|Accomplished|Level 5|Diff=Hard",
			"Event Other Retry|Retry|Other|Diff=Hard",
			"Event Other Restart|Restart|Other|Diff=Hard" }, AnalyticsStub.received);
	}

	[Fact]
	public void TallyTwitterShareOpensTheScoreTweetMenuAndFacebookShareOpensNone()
	{
		Engine.Reset();
		LevelDataManager();
		GameObject menus = Inactive("Menus");
		UIMenuManager menuManager = menus.AddComponent<UIMenuManager>();
		UIMenu scoreTweetMenu = Child<UIMenu>(menus, "ScoreTweet");
		menus.SetActive(true);
		GameObject tally = Inactive("Tally");
		SocialNetworkSharing sharing = tally.AddComponent<SocialNetworkSharing>();
		sharing.scoreTweetMenu = scoreTweetMenu;
		ScoreTally scoreTally = tally.AddComponent<ScoreTally>();
		scoreTally.socialNetworkSharing = sharing;

		// Sharing through Facebook opens no menu.
		scoreTally.ShareScoreOnFacebook();
		Assert.Null(menuManager.currentMenu);
		// Sharing through Twitter opens the score tweet menu and sets the
		// FTUEHintOverlayDisabledForever pref to 1.
		scoreTally.ShareScoreOnTwitter();
		Assert.Same(scoreTweetMenu, menuManager.currentMenu);
		Assert.Equal(1, PlayerPrefs.GetInt("FTUEHintOverlayDisabledForever"));
	}
}
