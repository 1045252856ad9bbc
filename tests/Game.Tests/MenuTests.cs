/*
 * Drives the game's menu and UI components through the scripted engine and checks what they do,
 * one scenario per test. Each test starts with Engine.Reset. Most tests build their objects
 * inactive, wire the fields and then activate them, so components start with their setup in place.
 * Time moves only through Engine.Step, Engine.Run and the Click helper. Shared helpers build the
 * persistent level data, the achievement list and menus that carry a Recorder, whose log the
 * assertions read. Tests that change static settings restore them in finally blocks, so later
 * tests start from the defaults.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Scene;

public class MenuTests
{
	// Records the UI messages its object gets.
	public class Recorder : MonoBehaviour
	{
		public List<string> log = new List<string>();
		void OnInputDown(UIElementInputData input) { log.Add("Down"); }
		void OnInputUp(UIElementInputData input) { log.Add("Up"); }
		void OnTransitionOn(UIMenuManager.TransitionType direction) { log.Add("On " + direction); }
		void OnTransitionOff(UIMenuManager.TransitionType direction) { log.Add("Off " + direction); }
		void Ping() { log.Add("Ping"); }
	}

	/// <summary>
	/// Creates a child menu under the manager object and puts a Recorder on it, so Log can later
	/// read the transitions that menu receives.
	/// </summary>
	static UIMenu Menu(GameObject manager, string name)
	{
		UIMenu menu = Child<UIMenu>(manager, name);
		menu.gameObject.AddComponent<Recorder>();
		return menu;
	}

	/// <summary>
	/// Returns the Recorder's own list rather than a snapshot, so a log fetched early keeps growing
	/// as messages arrive.
	/// </summary>
	static List<string> Log(Component component)
	{
		return component.GetComponent<Recorder>().log;
	}

	// The persistent level data as a scene gives it: levels "Level i" on scenes 2 on, chapters of
	// chapterLevelCount levels, only the first unlocked until the saved unlocks load.
	static PersistantLevelDataManager LevelManager(int levelCount, int chapterLevelCount)
	{
		// The object is activated only after every LevelData child and manager field is set.
		GameObject gameObject = Inactive("_PersistantDataManager");
		gameObject.tag = "PersistantLevelDataManager";
		for (int i = 0; i < levelCount; i++)
		{
			LevelData level = Child<LevelData>(gameObject, "Level" + i);
			level.levelID = "L" + i;
			level.displayName = "Level " + i;
			// Each level gets three medal thresholds, all zero.
			level.medalAwardValues = new int[3];
		}
		PersistantLevelDataManager manager = gameObject.AddComponent<PersistantLevelDataManager>();
		manager.sceneIndexStart = 2;
		manager.firstLevelSceneIndex = 2;
		manager.chapterLevelCount = chapterLevelCount;
		// Integer division gives the chapter count: 12 levels in chapters of 6 make 2, while 10 by
		// 10, 4 by 4 and 2 by 2 each make 1.
		manager.chapterCount = levelCount / chapterLevelCount;
		manager.levelDataLoadedListeners = new GameObject[0];
		manager.chapterUnlockStoreItemIDs = new string[] { "CHAPTER_1", "CHAPTER_2" };
		gameObject.SetActive(true);
		// Kept across scene loads, because later tests launch levels and still expect this level
		// data to answer.
		Object.DontDestroyOnLoad(gameObject);
		return manager;
	}

	static InGameAchievement Achievement(string id, InGameAchievement.AchievementType type, int coinReward)
	{
		InGameAchievement achievement = new InGameAchievement();
		achievement.id = id;
		achievement.heading = id;
		achievement.description1 = id + " text";
		achievement.type = type;
		achievement.coinReward = coinReward;
		// A target of 5 with a score of 2 starts every achievement at 2 of 5, which the menus
		// below show as "2/5" or "40.0".
		achievement.targetScore = 5;
		achievement.currentScore = 2;
		return achievement;
	}

	static InGameAchievementControl AchievementList(params InGameAchievement[] achievements)
	{
		GameObject gameObject = Inactive("Achievements");
		gameObject.tag = "AchievementControl";
		// The list is assigned before activation. Mission calls this with no arguments and gets an
		// empty list, not null.
		gameObject.AddComponent<InGameAchievementControl>().achievements = achievements;
		gameObject.SetActive(true);
		Object.DontDestroyOnLoad(gameObject);
		return gameObject.GetComponent<InGameAchievementControl>();
	}

	static void Click()
	{
		// One 0.1 s step with the left button held, then one with it released, so the UI sees the
		// press and the release on separate updates.
		Input.SetMouseButton(0, true);
		Engine.Step(0.1f);
		Input.SetMouseButton(0, false);
		Engine.Step(0.1f);
	}

	[Fact]
	public void PressOnUICameraReachesTheElementOnceItsDelayedActivationIsDone()
	{
		// The ActivateUIElement on the button waits 1 s before enabling the element, and the test
		// checks presses on both sides of that delay.
		Engine.Reset();
		int uiLayer = LayerMask.NameToLayer("UI");
		GameObject cameraObject = Inactive("UICamera");
		Camera camera = cameraObject.AddComponent<Camera>();
		camera.orthographic = true;
		camera.cullingMask = 1;
		// A second UI camera looks elsewhere; neither draws the UI layer until the manager adds it.
		Camera other = Child<Camera>(cameraObject, "OtherCamera");
		other.orthographic = true;
		other.cullingMask = 1;
		other.transform.position = new Vector3(100f, 0f, 0f);
		UIElementManager manager = cameraObject.AddComponent<UIElementManager>();
		manager.uiCameras = new Camera[] { camera, other };
		manager.cameraTags = new string[] { "UICamera", "OtherCamera" };
		manager.priorityLayers = new LayerMask[] { 1 << uiLayer };
		GameObject button = Child(cameraObject, "Button");
		button.layer = uiLayer;
		// The button sits 5 units in front of the camera at (1, 1). The mouse is then set to its
		// projected screen point, so clicks land on its 2D collider.
		button.transform.position = new Vector3(1f, 1f, 5f);
		button.AddComponent<BoxCollider2D>();
		UIElement element = button.AddComponent<UIElement>();
		List<string> log = button.AddComponent<Recorder>().log;
		ActivateUIElement activator = button.AddComponent<ActivateUIElement>();
		activator.uiElement = element;
		activator.delay = 1f;
		cameraObject.SetActive(true);
		Input.mousePosition = camera.WorldToScreenPoint(button.transform.position);

		// This click comes before the 1 s delay has passed, so the element gets neither Down nor
		// Up.
		Click();
		Assert.Empty(log);

		// Once the delay has run out, the same click yields exactly one Down followed by one Up.
		Engine.Run(1f);
		Click();
		Assert.Equal(new[] { "Down", "Up" }, log);

		// Elsewhere on the screen nothing is hit; a deactivate-on-click element takes one click.
		Input.mousePosition = Vector3.zero;
		Click();
		Input.mousePosition = camera.WorldToScreenPoint(button.transform.position);
		element.DeactivateOnClick(true);
		// The first click still reaches the element and switches it off. The second adds nothing,
		// so the log grows by exactly one pair.
		Click();
		Click();
		Assert.Equal(new[] { "Down", "Up", "Down", "Up" }, log);
		Assert.False(element.activeState);

		// Ignored for one update only; then a touch on it makes it an active element.
		UIElementManager.IgnoreUIElement(element, element.input);
		Engine.Step(0.1f);
		// After the ignored update, reactivating the element and re-enabling its collider lets a
		// touch at the same screen point initialise its input.
		element.Activate(true);
		element.elementCollider.enabled = true;
		Input.touches = new Touch[] { new Touch { position = Input.mousePosition } };
		Engine.Step(0.1f);
		Assert.True(element.inputInitialized);
	}

	[Fact]
	public void MenusTransitionPopQueueEventsAndShowTheRateItPrompt()
	{
		Engine.Reset();
		GameObject ui = Inactive("UI");
		UIMenuManager manager = ui.AddComponent<UIMenuManager>();
		UIMenu main = Menu(ui, "Main");
		UIMenu store = Menu(ui, "Store");
		UIMenu rateIt = Menu(ui, "RateIt");
		manager.rootMenu = main;
		ui.SetActive(true);
		// One step lets the manager show the root menu and keep the other menus hidden.
		Engine.Step(0.1f);
		Assert.True(main.gameObject.activeSelf);
		Assert.False(store.gameObject.activeSelf);
		Assert.Same(store, manager.GetUIMenuByName("Store"));

		manager.TransitionToMenu(store, UIMenuManager.TransitionOptions.None);
		// Main logged "On PUSH" when it was shown as root, then "Off PUSH" when the store was
		// pushed over it.
		Assert.Equal(new[] { "On PUSH", "Off PUSH" }, Log(main));
		Assert.Same(store, manager.nextMenu);
		Assert.False(main.gameObject.activeSelf);

		GameObject review = new GameObject("Review");
		ReviewApp reviewApp = review.AddComponent<ReviewApp>();
		reviewApp.uiManager = manager;
		reviewApp.rateItMenu = rateIt;
		review.AddComponent<PromptReview>().reviewAppInstance = reviewApp;
		// The prompt goes through ReviewApp to the manager, which makes the rate-it menu current
		// and active over the store.
		review.SendMessage("TriggerPromptReview");
		Assert.Same(rateIt, manager.currentMenu);
		Assert.True(rateIt.gameObject.activeSelf);

		// Popping back to main gives rateIt "Off POP" as its second entry, after its "On PUSH",
		// and gives main "On POP" as its third entry.
		UIMenu.NavigateBackwardsTo(main);
		Assert.Equal("Off POP", Log(rateIt)[1]);
		Assert.Equal("On POP", Log(main)[2]);
		Assert.Same(main, manager.currentMenu);

		// A queued event is held back and the flag is set. The next step delivers Ping and clears
		// the flag.
		manager.QueueEvent(main.gameObject, "Ping");
		Assert.True(manager.queueEvents);
		Assert.DoesNotContain("Ping", Log(main));
		Engine.Step(0.1f);
		Assert.Contains("Ping", Log(main));
		Assert.False(manager.queueEvents);

		int backPresses = 0;
		manager.onBackButton += () => backPresses++;
		UIMenuManager.PushMenu(store);
		// Back raises onBackButton once and pops the pushed store, so main is current again.
		manager.Back();
		Assert.Equal(1, backPresses);
		Assert.Same(main, manager.currentMenu);

		manager.SetRootMenu(store, true);
		manager.TransitionToMenu(rateIt, UIMenuManager.TransitionOptions.InstantTransition);
		// With store made root, ResetMenus drops the instant rate-it transition and hides every
		// non-root menu.
		manager.ResetMenus();
		Assert.Same(store, manager.currentMenu);
		Assert.False(main.gameObject.activeSelf);
		Assert.False(rateIt.gameObject.activeSelf);
	}

	[Fact]
	public void SlideOnOffSamplesAndPlaysItsClips()
	{
		Engine.Reset();
		GameObject gameObject = Inactive("Slide");
		Animation animation = gameObject.AddComponent<Animation>();
		animation.playAutomatically = false;
		AnimationClip on = Clip("On");
		AnimationClip off = Clip("Off");
		animation.AddClip(on, "On");
		animation.AddClip(off, "Off");
		SlideOnOff slide = gameObject.AddComponent<SlideOnOff>();
		slide.slideOn = on;
		slide.slideOff = off;
		// This third clip plays between the slide on and the slide off.
		slide.animationClip = Clip("Medal");
		slide.automaticSlideOff = true;
		// The test waits 0.5 s more after it sees the medal clip playing, then expects the slide
		// off, which matches this extra on time.
		slide.additionalOnTime = 0.5f;
		gameObject.SetActive(true);

		slide.ShowElement();
		Assert.True(animation.IsPlaying("On"));
		Engine.Run(1.2f);
		Assert.True(animation.IsPlaying("Medal"));
		Assert.True(slide.isVisible);

		Engine.Run(0.5f);
		Assert.True(animation.IsPlaying("Off"));
		Assert.False(slide.isVisible);

		// ResetAtEndOfOn parks the On clip at its end and stops it. HideElement then rewinds the
		// clip to the start.
		slide.ResetAtEndOfOn();
		Assert.Equal(1f, animation["On"].normalizedTime);
		Assert.False(animation.IsPlaying("On"));
		slide.HideElement();
		Assert.Equal(0f, animation["On"].normalizedTime);

		// A real-time slide off comes while the game is paused.
		slide.realTime = true;
		slide.ShowElement();
		// With the time scale at zero, scaled time stands still, so only a real-time slide can
		// reach its off state during this run.
		Time.timeScale = 0f;
		Engine.Run(1.6f);
		Time.timeScale = 1f;
		Assert.False(slide.isVisible);
	}

	// The scroller moves from six unlocked levels, hidden ones counted.
	[Theory]
	[InlineData(6, true)]
	[InlineData(5, false)]
	public void LevelSelectMakesAButtonPerUnlockedShownLevel(int unlocked, bool moveable)
	{
		Engine.Reset();
		PersistantLevelDataManager levels = LevelManager(10, 10);
		// For unlocked = 6, levels 0 to 5 are open and level 2 is hidden, which leaves 5 buttons,
		// the last labelled "Level 5". For 5, there are 4 buttons ending at "Level 4".
		int buttons = unlocked - 1;
		// Level i lives on scene i + 2, and level 0 starts unlocked. Scenes 3 to unlocked + 1
		// therefore open levels 1 to unlocked - 1.
		for (int scene = 3; scene <= 1 + unlocked; scene++)
		{
			levels.UnlockLevel(scene);
		}
		// Index 2 is "Level 2", so the button labels jump from Level 1 to Level 3.
		levels.persistantLevelDataList[2].levelHidden = true;

		GameObject buttonPrefab = Engine.Prefab("LevelButton");
		Child(buttonPrefab, "Position");
		Child<TextMesh>(buttonPrefab, "Text");
		GameObject select = Inactive("LevelSelect");
		LevelSelectButtons levelSelect = select.AddComponent<LevelSelectButtons>();
		levelSelect.levelButtonParent = select.transform;
		levelSelect.scroller = select.AddComponent<UIDragScroll>();
		levelSelect.LevelButtonPrefab = buttonPrefab;
		levelSelect.buttonPositionNodeName = "Position";
		levelSelect.buttonTextNodeName = "Text";
		select.SetActive(true);
		Engine.Step(0.1f);

		List<string> names = new List<string>();
		// Each child of the parent is one button instance, and its Text node carries the level's
		// display name.
		foreach (Transform button in select.transform)
		{
			names.Add(button.Find("Text").GetComponent<TextMesh>().text);
		}
		Assert.Equal(buttons, names.Count);
		Assert.Equal(new[] { "Level 0", "Level 1", "Level 3" }, names.GetRange(0, 3));
		Assert.Equal("Level " + buttons, names[buttons - 1]);
		Assert.Equal(moveable, levelSelect.scroller.moveable);

		// Redisplaying chapter 1 still puts Level 3 third, with the hidden level left out again.
		levelSelect.DisplayLevelsFromChapter(1);
		Assert.Equal("Level 3", select.transform.GetChild(2).Find("Text").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void LevelLauncherLocksByChapterLaunchesAndProceedsToStore()
	{
		Engine.Reset();
		PersistantLevelDataManager levels = LevelManager(12, 6);
		// Only index 16 gets a name, and every other entry stays null.
		Engine.levelNames = new string[20];
		Engine.levelNames[16] = "LevelComplete";
		GameObject root = Inactive("Menus");
		UIMenuManager menus = root.AddComponent<UIMenuManager>();
		UIMenu background = Menu(root, "Background");
		UIMenu storeMain = Menu(root, "Store");
		UIMenu unlock = Menu(root, "Unlock");
		UIMenu locked = Menu(root, "Locked");
		MessageCallback callback = locked.gameObject.AddComponent<MessageCallback>();
		StoreMenu store = Child<StoreMenu>(root, "StoreMenu");
		store.displayCategory = StoreItem.Category.Coins;
		GameObject buttonObject = Child(root, "Level13");
		UIRoundButton button = buttonObject.AddComponent<UIRoundButton>();
		button.disabledSprite = Child<MeshRenderer>(buttonObject, "Disabled");
		buttonObject.AddComponent<SwitchScenes>();
		LevelLauncher launcher = buttonObject.AddComponent<LevelLauncher>();
		// levelIndex holds a scene index. Twelve levels from scene 2 occupy scenes 2 to 13, so 13
		// is the last level, in the second chapter.
		launcher.levelIndex = 13;
		launcher.uiElement = button;
		launcher.lockedUIElement = Child<UIElement>(buttonObject, "Lock");
		launcher.uiMenuManager = menus;
		launcher.startScreenBackgroundMenu = background;
		launcher.storeMainMenu = storeMain;
		launcher.storeUnlockMenu = unlock;
		launcher.lockedMessage = locked;
		launcher.lockedMessageCallBack = callback;
		launcher.storeMenuGenerator = store;
		root.SetActive(true);
		Object.DontDestroyOnLoad(root);

		// Scene 13 is in the second chapter of six levels.
		Assert.True(button.locked);
		// A locked button is inactive and its disabled sprite hidden. It routes to the locked
		// message menu, whose arguments carry the chapter title, the cost and the store unlock
		// menu.
		Assert.False(button.activeState);
		Assert.False(button.disabledSprite.enabled);
		Assert.Same(locked, button.messageCallbacks);
		Assert.Same(callback, locked.CallBacks);
		Assert.Equal("Chapter 2", locked.arguments["chapterTitle"]);
		Assert.Equal(1000, locked.arguments["targetCost"]);
		Assert.Same(unlock, locked.arguments["storeMenu"]);

		// Unlocking scene 13 and rerunning the check clears the lock on the same launcher.
		levels.UnlockLevel(13);
		launcher.UpdateLockedState();
		Assert.False(button.locked);

		buttonObject.SendMessage("LaunchLevel");
		Assert.Equal(13, Application.loadedLevel);
		// Scene 14 lies past the last level scene, 13. The launch is expected to land on the scene
		// named LevelComplete instead.
		launcher.levelIndex = 14;
		buttonObject.SendMessage("LaunchLevel");
		Assert.Equal("LevelComplete", Application.loadedLevelName);

		// Going to the store makes the store main menu current, hides the background, switches the
		// store to the chapters category and disables the launcher.
		launcher.ProceedToStore();
		Assert.Same(storeMain, menus.currentMenu);
		Assert.False(background.gameObject.activeSelf);
		Assert.Equal(StoreItem.Category.Chapters, store.displayCategory);
		Assert.False(launcher.enabled);
	}

	static MissionControl Mission(List<int> loads, out UIMenuManager ui, out UIMenu baseCamp, out UIMenu levelSelect)
	{
		// Builds 102 scene slots: BaseCamp at 1 and Level 0 to Level 3 at scenes 2 to 5. All other
		// slots stay unnamed.
		Engine.levelNames = new string[102];
		Engine.levelNames[1] = "BaseCamp";
		for (int i = 0; i < 4; i++)
		{
			Engine.levelNames[2 + i] = "Level " + i;
		}
		// Every load index is recorded in the caller's list, and loading scene 3 also creates an
		// ApplicationSettings object.
		Engine.onLevelLoading = delegate(int index) {
			loads.Add(index);
			if (index == 3)
			{
				new GameObject("LevelSettings").AddComponent<ApplicationSettings>();
			}
		};
		// Four levels make one chapter with only Level 0 open at first, and the achievement list
		// is empty.
		LevelManager(4, 4);
		AchievementList();
		GameObject menus = Inactive("Menus");
		ui = menus.AddComponent<UIMenuManager>();
		baseCamp = Menu(menus, "BaseCamp");
		levelSelect = Menu(menus, "LevelSelect");
		menus.SetActive(true);
		Object.DontDestroyOnLoad(menus);
		GameObject missionObject = Inactive("_MissionControl");
		MissionControl mission = missionObject.AddComponent<MissionControl>();
		mission.uiManager = ui;
		mission.baseCampMenu = baseCamp;
		mission.levelSelect = levelSelect;
		mission.nextLevel = "BaseCamp";
		missionObject.SetActive(true);
		Object.DontDestroyOnLoad(missionObject);
		return mission;
	}

	[Fact]
	public void MissionControlPreloadsLoadsWithItsMenusAndQuits()
	{
		Engine.Reset();
		List<int> loads = new List<int>();
		UIMenuManager ui;
		UIMenu baseCamp, levelSelect;
		MissionControl mission = Mission(loads, out ui, out baseCamp, out levelSelect);

		// Once the level data is in, the first locked level is preloaded alongside.
		Engine.Run(0.3f);
		// Only scene 3, Level 1, has been loaded. It is the first locked level, and
		// Application.loadedLevel stays 0.
		Assert.Equal(new[] { 3 }, loads);
		Assert.Equal(0, Application.loadedLevel);

		// Loading by name resolves "Level 0" to scene 2 and makes the base camp menu current.
		mission.LoadLevelByName("Level 0");
		Engine.Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Same(baseCamp, ui.currentMenu);

		// Returning to base camp loads scene 1 and makes the level select menu current.
		mission.ReturnToBaseCamp();
		Engine.Run(0.2f);
		Assert.Equal("BaseCamp", Application.loadedLevelName);
		Assert.Same(levelSelect, ui.currentMenu);

		// Retry reloads the current scene, so scene 1 appears twice at the end of [3, 2, 1, 1].
		mission.Retry(false);
		Engine.Run(0.2f);
		Assert.Equal(new[] { 3, 2, 1, 1 }, loads);

		mission.QuitGame();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void RandomArcadeLevelsDoNotRepeatAndRetryFollowsTheGameMode()
	{
		Engine.Reset();
		List<int> loads = new List<int>();
		UIMenuManager ui;
		UIMenu baseCamp, levelSelect;
		MissionControl mission = Mission(loads, out ui, out baseCamp, out levelSelect);
		Engine.Run(0.3f);
		List<int> played = new List<int>();
		// Eight launches in a row are sorted and must equal eight distinct indices, so no scene is
		// picked twice.
		for (int i = 0; i < 8; i++)
		{
			mission.LaunchRandomLevel(false);
			Engine.Run(0.1f);
			played.Add(Application.loadedLevel);
		}
		played.Sort();
		Assert.Equal(new[] { 20, 29, 41, 50, 51, 62, 67, 101 }, played);

		// The finally block restores the static mode flags and the game mode even if an assertion
		// fails, so later tests see the defaults.
		try
		{
			UseAchievementTargets.useAchievementTargets = false;
			UseAchievementTargets.useMiniGoals = false;
			// In survival mode, retry reloads the very scene that was just played.
			MissionStatsTracker.gameMode = "Survival";
			int survivalLevel = Application.loadedLevel;
			mission.Retry(false);
			Engine.Run(0.1f);
			Assert.Equal(survivalLevel, loads[loads.Count - 1]);

			// In arcade mode, retry loads a scene from the arcade set already seen and sets
			// suppressGameComplete.
			MissionStatsTracker.gameMode = "Arcade";
			mission.Retry(false);
			Engine.Run(0.1f);
			Assert.Contains(Application.loadedLevel, played);
			Assert.True(ScoreTally.suppressGameComplete);
		}
		finally
		{
			UseAchievementTargets.useAchievementTargets = true;
			UseAchievementTargets.useMiniGoals = true;
			MissionStatsTracker.gameMode = "Normal";
			ScoreTally.suppressGameComplete = false;
		}
	}

	static ModeSelectUnlockItem ModeItem(GameObject menu, ModeSelectUnlockItem.UnlockModeKills kills, StatCounter bodyCounter)
	{
		// Each item gets its own child button, locked marker and texts, and all items share one
		// body counter. The button starts inactive, so only an unlock can switch it on.
		GameObject item = Child(menu, kills.ToString());
		ModeSelectUnlockItem unlockItem = item.AddComponent<ModeSelectUnlockItem>();
		unlockItem.unlockKills = kills;
		unlockItem.unlockModeItem = "Arcade";
		unlockItem.unlockText = Child<TextMesh>(item, "UnlockText");
		unlockItem.scoreText = Child<MeshRenderer>(item, "Score");
		unlockItem.uiElement = Child<UIElement>(item, "Button");
		unlockItem.uiElement.activeState = false;
		unlockItem.lockedUIIElement = Child<UIElement>(item, "Locked");
		unlockItem.bodyCounter = bodyCounter;
		return unlockItem;
	}

	[Fact]
	public void ModeUnlocksAtItsKillCountAndALockedPressLeadsToTheStore()
	{
		Engine.Reset();
		LevelManager(2, 2);
		GameObject root = Inactive("UI");
		UIMenuManager ui = root.AddComponent<UIMenuManager>();
		UIMenu background = Menu(root, "Background");
		UIMenu lockedMessage = Menu(root, "Locked");
		MessageCallback callback = lockedMessage.gameObject.AddComponent<MessageCallback>();
		UIMenu storeUnlock = Menu(root, "StoreUnlock");
		ui.rootMenu = background;
		StatCounter bodyCounter = Child<StatCounter>(root, "BodyCount");
		StoreMenu store = Child<StoreMenu>(root, "Store");
		// Timebomb and Arcade sit under the background menu. The Survival item lives in a separate
		// patrons menu that stays inactive until the end.
		ModeSelectUnlockItem timebomb = ModeItem(background.gameObject, ModeSelectUnlockItem.UnlockModeKills.Timebomb, bodyCounter);
		ModeSelectUnlockItem arcade = ModeItem(background.gameObject, ModeSelectUnlockItem.UnlockModeKills.Arcade, bodyCounter);
		GameObject patronsMenu = Inactive("PatronsMenu", root);
		ModeSelectUnlockItem patrons = ModeItem(patronsMenu, ModeSelectUnlockItem.UnlockModeKills.Survival, bodyCounter);
		patrons.unlockModeItem = StoreMenu.PATRONS_CLUB;
		foreach (ModeSelectUnlockItem item in new[] { timebomb, arcade, patrons })
		{
			item.storeMenuGenerator = store;
			item.startScreenBackgroundMenu = background;
			item.storeUnlockMenu = storeUnlock;
			item.lockedMessage = lockedMessage;
		}
		root.SetActive(true);
		Engine.Step(0.1f);
		// Below its threshold, an item shows its kill target and keeps its button off.
		Assert.Equal("UNLOCK AT 250 KILLS", timebomb.unlockText.text);
		Assert.False(timebomb.uiElement.activeState);

		// At exactly 250 kills, Timebomb unlocks: its marker is hidden and its button turns on.
		// Arcade, at 500, stays locked.
		bodyCounter.Count = 250;
		Engine.Step(0.1f);
		Assert.False(timebomb.lockedUIIElement.isVisible);
		Assert.True(timebomb.uiElement.activeState);
		Assert.Equal("UNLOCK AT 500 KILLS", arcade.unlockText.text);
		Assert.True(arcade.lockedUIIElement.isVisible);

		// Only the still locked mode listens to the back button on the main menu.
		ui.Back();
		Assert.Same(lockedMessage, ui.currentMenu);
		// Firing the locked message's callback moves on to the store unlock menu.
		callback.FireCallback();
		Assert.Same(storeUnlock, ui.currentMenu);

		// Back to the store unlock menu: the patrons club item leaves it there.
		patronsMenu.SetActive(true);
		// With the patrons menu active, backing out of the locked message leaves the store unlock
		// menu current, seen from its last log entry.
		UIMenuManager.PushMenu(lockedMessage);
		ui.Back();
		Assert.Equal("On POP", Log(storeUnlock)[Log(storeUnlock).Count - 1]);
	}

	[Fact]
	public void AwardedAchievementOfTheDifficultysModeCompletesAndTheMenusFollow()
	{
		Engine.Reset();
		try
		{
			// The ids below use the names Normal and Hard. With Veteran set, the "{0}" pattern
			// must resolve to the Hard id.
			DifficultySettings.Instance.currentDifficulty = DifficultyMode.Veteran;
			InGameAchievement normal = Achievement("RESKIN_Normal_BigBoomBoom", InGameAchievement.AchievementType.Achievement, 0);
			InGameAchievement hard = Achievement("RESKIN_Hard_BigBoomBoom", InGameAchievement.AchievementType.Achievement, 25);
			InGameAchievement secret = Achievement("Secret", InGameAchievement.AchievementType.Achievement, 0);
			// The hidden achievement counts toward the total but gets no menu item, hence "0/3"
			// with only two children.
			secret.hidden = true;
			AchievementList(normal, hard, secret);

			GameObject itemPrefab = Engine.Prefab("AchievementItem");
			InGameAchievementMenuItem item = itemPrefab.AddComponent<InGameAchievementMenuItem>();
			item.heading = Child<TextMesh>(itemPrefab, "Heading");
			item.description1 = Child<TextMesh>(itemPrefab, "Description1");
			item.description2 = Child<TextMesh>(itemPrefab, "Description2");
			item.description3 = Child<TextMesh>(itemPrefab, "Description3");
			item.percentage = Child<TextMesh>(itemPrefab, "Percentage");
			item.medal = Child<MeshRenderer>(itemPrefab, "Medal");
			GameObject menus = Inactive("Menus");
			InGameAchievementMenu menu = Child<InGameAchievementMenu>(menus, "AchievementMenu");
			menu.achievementMenuItem = itemPrefab;
			menu.achievementItemParent = menu.transform;
			AchievementCounter counter = Child<AchievementCounter>(menus, "Counter");
			counter.text = Child<TextMesh>(menus, "CounterText");
			menus.SetActive(true);
			Engine.Step(0.1f);
			Assert.Equal("0/3", counter.text.text);
			Assert.Equal(2, menu.transform.childCount);

			int coins = Wallet.GetCoins();
			// Awarding completes only Hard, pays its 25 coins, raises the counter to 1/3 and
			// refreshes the menu items.
			AchievementControl.AwardAchievement("RESKIN_{0}_BigBoomBoom");
			Assert.True(hard.complete);
			Assert.False(normal.complete);
			Assert.Equal(coins + 25, Wallet.GetCoins());
			Assert.Equal("1/3", counter.text.text);
			InGameAchievementMenuItem hardItem = menu.transform.GetChild(1).GetComponent<InGameAchievementMenuItem>();
			Assert.Equal("RESKIN_Hard_BigBoomBoom", hardItem.heading.text);
			Assert.Equal("100.0", hardItem.percentage.text);
			Assert.Equal(0.25f, hardItem.medal.material.GetFloat("_Score"));
			// Normal stays at its starting 2 of 5, shown as 40 percent.
			Assert.Equal("40.0", menu.transform.GetChild(0).GetComponent<InGameAchievementMenuItem>().percentage.text);
		}
		finally
		{
			DifficultySettings.Instance.currentDifficulty = DifficultyMode.Normal;
		}
	}

	[Fact]
	public void MiniGoalMenuShowsTheFirstThreeIncompleteGoals()
	{
		Engine.Reset();
		InGameAchievementControl control = AchievementList(
			Achievement("Goal1", InGameAchievement.AchievementType.MiniGoal, 10),
			Achievement("Goal2", InGameAchievement.AchievementType.MiniGoal, 20),
			Achievement("Goal3", InGameAchievement.AchievementType.MiniGoal, 30),
			Achievement("Goal4", InGameAchievement.AchievementType.MiniGoal, 40));
		// Goal1 is complete, so the first three incomplete goals are Goal2 to Goal4.
		control.achievements[0].complete = true;
		RankManager rank = Inactive("Rank").AddComponent<RankManager>();
		// There are two ranks with matching names, and the XP bar is expected to show the first
		// one, Private.
		rank.rankXPThresholds = new float[] { 0f, 100f };
		rank.rankDisplayNames = new string[] { "Private", "Corporal" };
		rank.gameObject.SetActive(true);

		GameObject itemPrefab = Engine.Prefab("MiniGoalItem");
		InGameMiniGoalMenuItem item = itemPrefab.AddComponent<InGameMiniGoalMenuItem>();
		item.description1 = Child<TextMesh>(itemPrefab, "Description1");
		item.description2 = Child<TextMesh>(itemPrefab, "Description2");
		item.description3 = Child<TextMesh>(itemPrefab, "Description3");
		item.completion = Child<TextMesh>(itemPrefab, "Completion");
		item.reward = Child<TextMesh>(itemPrefab, "Reward");
		item.greyIcon = Child<MeshRenderer>(itemPrefab, "GreyIcon");
		item.icon = Child<MeshRenderer>(itemPrefab, "Icon");
		item.icon.material.SetFloat("_Score", 0f);
		item.slideOnOff = itemPrefab.AddComponent<SlideOnOff>();
		item.medalAwardedAnimation = Clip("Medal");
		GameObject xpBarPrefab = Engine.Prefab("XPBar");
		xpBarPrefab.AddComponent<RankXPBar>().rankNameDisplay = Child<TextMesh>(xpBarPrefab, "RankName");
		GameObject menuObject = Inactive("MiniGoals");
		InGameMiniGoalMenu menu = menuObject.AddComponent<InGameMiniGoalMenu>();
		menu.menuItemPrefab = itemPrefab;
		menu.xpBarPrefab = xpBarPrefab;
		menu.xpBarPosition = menuObject.transform;
		// One shuffle transform is created for each of the three goals shown.
		for (int i = 0; i < 3; i++)
		{
			menu.shuffleTransforms[i] = Child(menuObject, "Shuffle" + i).transform;
		}
		menuObject.SetActive(true);
		Engine.Step(0.1f);

		Dictionary<string, InGameMiniGoalMenuItem> items = new Dictionary<string, InGameMiniGoalMenuItem>();
		foreach (InGameMiniGoalMenuItem shown in Object.FindObjectsOfType(typeof(InGameMiniGoalMenuItem)))
		{
			// Items are keyed by their first description line, which holds the goal's text.
			items.Add(shown.description1.text, shown);
		}
		Assert.Equal(new[] { "Goal2 text", "Goal3 text", "Goal4 text" }, new List<string>(items.Keys).ToArray());
		// Goal3 rewards 30 coins and stands at 2 of 5.
		Assert.Equal("30 COINS", items["Goal3 text"].reward.text);
		Assert.Equal("2/5", items["Goal3 text"].completion.text);
		Assert.Equal("Private", menuObject.GetComponentInChildren<RankXPBar>().rankNameDisplay.text);

		// Awarding Goal3 sets only its own icon's _Score to 1, and Goal2's stays 0.
		AchievementControl.AwardAchievement("Goal3");
		Assert.Equal(1f, items["Goal3 text"].icon.material.GetFloat("_Score"));
		Assert.Equal(0f, items["Goal2 text"].icon.material.GetFloat("_Score"));
	}
}
