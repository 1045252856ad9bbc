/*
 * Tests level components by building small scenes in code with the static Scene helpers and
 * driving them through Engine. The components covered are charlie zones and sets, the arena
 * activator, set-piece triggers, the chopper drop-off and end, checkpoints, climbing, camera
 * follow zones, bikes, the tally, medals and on-start scoring. Each test calls Engine.Reset first
 * so nothing from an earlier test remains in the scene. Components are often added under Inactive
 * objects so their fields are set before activation runs their start-up code. Messages are sent
 * with SendMessage and time is moved on with Engine.Step or Engine.Run before the assertions read
 * component state.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Scene;

public class LevelTests
{
	/// <summary>
	/// Counts the OnSetFinished and OnSetEnabled messages it receives, so tests can check how often
	/// an invoker reached it.
	/// </summary>
	public class Probe : MonoBehaviour
	{
		public int finished, enabled;
		void OnSetFinished() { finished++; }
		void OnSetEnabled() { enabled++; }
	}

	/// <summary>
	/// Adds an Animation holding a single 100-second clip under clipName and returns it, so a test
	/// can later check whether the component under test played it.
	/// </summary>
	static Animation Animated(GameObject node, string clipName)
	{
		Animation animation = node.AddComponent<Animation>();
		// Nothing plays on its own, so a later isPlaying or IsPlaying check shows that the tested
		// code started the clip.
		animation.playAutomatically = false;
		animation.clip = new AnimationClip { name = clipName, length = 100f };
		// Registering the clip under its name lets lookups by name, such as IsPlaying("Spawn"),
		// find it.
		animation.AddClip(animation.clip, clipName);
		return animation;
	}

	// A charlie set as a zone holds it: charlies with Health and CharlieAnimation, and its invokers.
	static CharlieSet Set(GameObject zone, int charlies, GameObject finishedTarget)
	{
		// The set object is first called "Set"; the zone test expects CharlieZone to rename it
		// after the zone.
		GameObject set = Child(zone, "Set");
		for (int i = 0; i < charlies; i++)
		{
			GameObject charlie = Child(set, "Charlie" + i);
			charlie.AddComponent<Health>();
			charlie.AddComponent<CharlieAnimation>();
		}
		// One target-less invoker serves as both the enabled and disabled invoker, so those calls
		// reach nothing unless a test replaces them.
		InvokerComponent quiet = set.AddComponent<InvokerComponent>();
		quiet.gameObjectTargets = new GameObject[0];
		InvokerComponent finished = set.AddComponent<InvokerComponent>();
		// With a null finishedTarget the finished invoker has an empty target list instead of a
		// null entry.
		finished.gameObjectTargets = finishedTarget == null ? new GameObject[0] : new GameObject[] { finishedTarget };
		finished.functionName = "OnSetFinished";
		CharlieSet charlieSet = set.AddComponent<CharlieSet>();
		charlieSet.onEnabledInvoker = quiet;
		charlieSet.onDisabledInvoker = quiet;
		charlieSet.onFinishedInvoker = finished;
		return charlieSet;
	}

	/// <summary>
	/// Builds a _PersistantDataManager object with one LevelData child whose levelID is "L0", a
	/// singleton component and a manager with five levels per chapter and no listeners.
	/// </summary>
	static PersistantLevelDataManager LevelDataManager()
	{
		GameObject data = new GameObject("_PersistantDataManager");
		// The tally test reads persistantLevelDataList[0] and expects this child's data there.
		Child<LevelData>(data, "Level0").levelID = "L0";
		data.AddComponent<PersistantDataSingleton>();
		PersistantLevelDataManager manager = data.AddComponent<PersistantLevelDataManager>();
		manager.chapterLevelCount = 5;
		manager.levelDataLoadedListeners = new GameObject[0];
		return manager;
	}

	/// <summary>
	/// Nests the box under UI_HUD, the positioner camera and the centre-screen positioner; the
	/// drop-off and checkpoint tests pass different box names and read the InfoMessage returned
	/// here.
	/// </summary>
	static InfoMessage InfoMessageBox(string boxName)
	{
		GameObject box = Child(Child(Child(new GameObject("UI_HUD"), "InfoMessagePositionerCamera"), "InfoMessagePositionerCentreScreen"), boxName);
		return Child<InfoMessage>(box, "InfoMessage");
	}

	[Fact]
	public void ZoneNamesItsSetsEnablesOneAtATimeAndKillsAll()
	{
		Engine.Reset();
		new GameObject("Hero").AddComponent<PlayerMovement>();
		GameObject zone = new GameObject("Zone_Bridge");
		Probe probe = new GameObject("Probe").AddComponent<Probe>();
		CharlieSet first = Set(zone, 2, probe.gameObject);
		CharlieSet second = Set(zone, 1, probe.gameObject);
		// The zone is added after both sets exist; the test expects the first set named after the
		// zone, the second given a "_2" suffix, and only the first set's charlies enabled.
		CharlieZone charlieZone = zone.AddComponent<CharlieZone>();

		Assert.Equal("Set_Zone_Bridge", first.name);
		Assert.Equal("Set_Zone_Bridge_2", second.name);
		// Index 1 is the second of the two charlies Set made for the first set.
		CharlieAnimation firstLast = first.GetComponentsInChildren<CharlieAnimation>()[1];
		CharlieAnimation secondLast = second.GetComponentInChildren<CharlieAnimation>();
		Assert.True(firstLast.enabled);
		Assert.False(secondLast.enabled);

		// Enabling the second set is expected to disable the first, so only one set's charlies are
		// active at a time.
		second.EnableCharlies();
		Assert.False(firstLast.enabled);
		Assert.True(secondLast.enabled);

		// Every Health under the zone should end up dead, and each set's finished invoker fires
		// once: two sets give probe.finished of 2.
		charlieZone.KillCharliesAndDeactivate();
		foreach (Health health in zone.GetComponentsInChildren<Health>())
		{
			Assert.False(health.Alive);
		}
		Assert.Equal(2, probe.finished);

		// A resetable set is enabled again when its last charlie is killed.
		GameObject resetZone = Inactive("Zone_Reset");
		// A null target leaves the finished invoker with nothing to call, so only the enabled
		// invoker below reaches the probe.
		CharlieSet reset = Set(resetZone, 1, null);
		reset.resetableSet = true;
		// Swapping the shared quiet invoker for one aimed at the probe before the zone starts
		// makes the first enable count as 1.
		reset.onEnabledInvoker = reset.gameObject.AddComponent<InvokerComponent>();
		reset.onEnabledInvoker.gameObjectTargets = new GameObject[] { probe.gameObject };
		reset.onEnabledInvoker.functionName = "OnSetEnabled";
		resetZone.SetActive(true);
		resetZone.AddComponent<CharlieZone>();
		Assert.Equal(1, probe.enabled);
		// Killing the set's only charlie triggers the reset, and the enabled count rises from 1 to
		// 2.
		reset.GetComponentInChildren<Health>().OnKilled();
		Assert.Equal(2, probe.enabled);

		// A set destroyed unkilled is no longer disabled when another is enabled.
		GameObject leftZone = new GameObject("Zone_Left");
		Set(leftZone, 1, null);
		// Destroy only takes effect at the end of a frame, so Engine.Step is needed before the
		// left zone's set is really gone.
		Object.Destroy(leftZone);
		Engine.Step(0.1f);
		// Enabling the reset set must run without touching the destroyed set; its own invoker
		// raises the count from 2 to 3.
		reset.EnableCharlies();
		Assert.Equal(3, probe.enabled);
	}

	// A zone set of the arena: one zone with a set, and trigger points whose pieces sit outside it.
	static void ArenaSet(GameObject arena, string name, List<GameObject> pieces)
	{
		GameObject zoneSet = Child(arena, name);
		GameObject zone = Child(zoneSet, "Zone");
		Set(zone, 1, null);
		zone.AddComponent<CharlieZone>().actionMessage = "";
		// Three trigger points per zone set, each with its own inactive piece outside the set, so
		// a piece's activeSelf shows whether that trigger point fired.
		for (int i = 0; i < 3; i++)
		{
			GameObject piece = Inactive(name + "Piece" + i);
			pieces.Add(piece);
			// Each Child call adds another object named "Trigger", so the zone set ends up with
			// three of them.
			Child<SetPieceTrigger>(zoneSet, "Trigger").setPieces = new GameObject[] { piece };
		}
		// CharlieZoneSet is added last, after its zone and triggers exist under it.
		zoneSet.AddComponent<CharlieZoneSet>();
	}

	[Fact]
	public void ArenaSpawnsAnotherRandomSetWithOneTriggerPointOnEasyAndTwoOtherwise()
	{
		Engine.Reset();
		new GameObject("Hero").AddComponent<PlayerMovement>();
		GameObject arena = new GameObject("Arena");
		Collider trigger = arena.AddComponent<BoxCollider>();
		List<GameObject> pieces = new List<GameObject>();
		ArenaSet(arena, "North", pieces);
		ArenaSet(arena, "South", pieces);
		CharlieZoneArenaActivator activator = arena.AddComponent<CharlieZoneArenaActivator>();

		// On Easy one exit from the arena should show exactly one piece, leave the arena trigger
		// enabled and give the North zone the name Zone_North.
		DifficultySettings.Instance.currentDifficulty = DifficultyMode.Easy;
		// A null collider is passed straight to the handler; no other object takes part.
		activator.OnTriggerExit(null);
		List<GameObject> shown = pieces.FindAll(piece => piece.activeSelf);
		Assert.Single(shown);
		Assert.True(trigger.enabled);
		Assert.NotNull(arena.transform.Find("North/Zone_North"));

		DifficultySettings.Instance.currentDifficulty = DifficultyMode.Normal;
		// On Normal the next exit should show two pieces, both from the set not chosen the first
		// time.
		activator.OnTriggerExit(null);
		List<GameObject> shownNext = pieces.FindAll(piece => piece.activeSelf);
		Assert.Equal(2, shownNext.Count);
		// If the first shown piece was NorthPiece1, otherSet is "South" and both newly shown
		// pieces must start with "South".
		string otherSet = shown[0].name.StartsWith("North") ? "South" : "North";
		Assert.True(shownNext.TrueForAll(piece => piece.name.StartsWith(otherSet)));
		// The set chosen first, the one opposite otherSet, must have its charlie dead; passing
		// true also finds Health on inactive children.
		Assert.False(arena.transform.Find(otherSet == "North" ? "South" : "North").GetComponentsInChildren<Health>(true)[0].Alive);
	}

	[Fact]
	public void SetPieceTriggerShowsItsPiecesAndABoulderRollsOnceTouched()
	{
		Engine.Reset();
		GameObject piece = Inactive("Piece");
		SetPieceTrigger setPiece = new GameObject("Trigger").AddComponent<SetPieceTrigger>();
		setPiece.setPieces = new GameObject[] { piece };
		// With disableOnTrigger set, the trigger is expected to show its pieces once entered.
		setPiece.disableOnTrigger = true;
		setPiece.SendMessage("OnTriggerEnter");
		Assert.True(piece.activeSelf);
		// Shown pieces are expected to be moved onto the Disappearer layer.
		Assert.Equal(Layers.Disappearer, piece.layer);
		// Activate(false) hides the pieces again.
		setPiece.Activate(false);
		Assert.False(piece.activeSelf);

		// A boulder turned a quarter round rolls along its own left, the world's forward.
		BoulderRoll boulder = new GameObject("Boulder").AddComponent<BoulderRoll>();
		// A 90 degree turn about y maps local left (-1,0,0) onto world (0,0,1), which is the
		// forward axis.
		boulder.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		boulder.boulderSpeed = 2f;
		// Untouched, the boulder stays at z 0 after half a second.
		Engine.Run(0.5f);
		Assert.Equal(0f, boulder.transform.position.z);
		boulder.SendMessage("OnTriggerEnter");
		// Once touched, at speed 2 for one second it should reach z of 2 while x stays 0.
		Engine.Run(1f, 0.25f);
		Assert.Equal(2f, boulder.transform.position.z, 3);
		Assert.Equal(0f, boulder.transform.position.x, 3);
	}

	[Fact]
	public void DropOffShowsTheHudAndTheMessageOfTheDifficulty()
	{
		Engine.Reset();
		Spawner();
		GameObject hero = Inactive("Hero");
		Animated(hero, "Run");
		PlayerMovement movement = hero.AddComponent<PlayerMovement>();
		hero.AddComponent<PlayerShooting>().enabled = false;
		// The test expects this YASUORIG child to be moved under the chopper's HeroAttach node
		// when the takeoff event runs.
		Child(hero, "YASUORIG");
		hero.SetActive(true);
		FollowXYZ cameraFollow = new GameObject("CameraRig").AddComponent<FollowXYZ>();
		Animated(Child(cameraFollow.gameObject, "player_camera"), "CameraIntro");

		GameObject ui = new GameObject("UI_ONGUI_HUD");
		ui.AddComponent<UIMenuManager>();
		UIMenu hud = Child<UIMenu>(ui, "HUD");
		Child<UIMenu>(ui, "HUDPauseOnly");
		ComboCounter combo = Child<ComboCounter>(ui, "Combo");
		combo.enabled = false;
		Child<HUDMessage>(ui, "Message");
		MissionControl missionControl = new GameObject("_MissionControl").AddComponent<MissionControl>();
		missionControl.enabled = false;
		new GameObject("_PersistantDataManager");
		InfoMessage message = InfoMessageBox("InfoMessagePositionerMessageBoxPlayArea");

		// The chopper starts inactive under hero/A/B so all of its fields are set before it
		// starts.
		GameObject chopper = Inactive("Chopper", Child(Child(hero, "A"), "B"));
		Animated(chopper, "FlyAway");
		ChopperDropOff dropOff = chopper.AddComponent<ChopperDropOff>();
		dropOff.heroModelAttachNodeName = "HeroAttach";
		dropOff.cameraAttachNodeName = "CameraAttach";
		Child(chopper, "HeroAttach");
		dropOff.chopperFlyAwayAnimation = chopper.animation.clip;
		dropOff.skipEnabler = new GameObject("SkipEnabler").AddComponent<UIElementEnabler>();
		dropOff.skipEnabler.uiElement = Inactive("Skip").AddComponent<UIElement>();
		chopper.SetActive(true);

		// Before the takeoff event the HUD menu is expected to be hidden.
		Engine.Step(0.1f);
		Assert.False(hud.gameObject.activeSelf);

		// On Easy the event should show the HUD, set the Easy message and game mode, reattach the
		// rig, disable movement and camera follow, and enable the combo counter and Skip element.
		DifficultySettings.Instance.currentDifficulty = DifficultyMode.Easy;
		dropOff.SendMessage("TakeOffAnimationEvent");
		Assert.True(hud.gameObject.activeSelf);
		Assert.Equal("RESKIN_Easy_EasyLevels", message.messageID);
		Assert.Equal(GameMode.Easy, message.gameMode);
		Assert.Equal(chopper.transform.Find("HeroAttach"), GameObject.Find("YASUORIG").transform.parent);
		Assert.False(movement.enabled);
		Assert.True(combo.enabled);
		Assert.False(cameraFollow.enabled);
		Assert.True(dropOff.skipEnabler.uiElement.gameObject.activeSelf);

		// Veteran is expected to pick the same message as Hard.
		DifficultySettings.Instance.currentDifficulty = DifficultyMode.Veteran;
		dropOff.SendMessage("TakeOffAnimationEvent");
		Assert.Equal("RESKIN_Hard_HardLevels", message.messageID);
		DifficultySettings.Instance.currentDifficulty = DifficultyMode.Normal;
		// On Normal, lowestFirstMG42 selects a different message ID for the same event.
		missionControl.lowestFirstMG42 = true;
		dropOff.SendMessage("TakeOffAnimationEvent");
		Assert.Equal("RESKIN_SheeepIntro_MggMgg", message.messageID);
	}

	[Fact]
	public void ReachingTheChopperEndsTheLevelOnceAndShowsTheTally()
	{
		Engine.Reset();
		GameObject hero = Inactive("Hero");
		// This value is expected to end up in the level data manager once the level ends.
		hero.AddComponent<PlayerArmourController>().affectThirdPercent = 0.5f;
		hero.AddComponent<PlayerAnimation>();
		hero.AddComponent<PlayerShooting>().enabled = false;
		PlayerMovement movement = hero.AddComponent<PlayerMovement>();
		Rigidbody body = hero.AddComponent<Rigidbody>();
		// The body starts kinematic so the test can see the end sequence make it non-kinematic.
		body.isKinematic = true;
		hero.AddComponent<BoxCollider>();
		hero.AddComponent<PlayerEffects>();
		ChopperReached reached = Child<ChopperReached>(hero, "ChopperEnd");
		reached.heroModelAttachNodeName = "HeroAttach";
		reached.cameraAttachNodeName = "CameraAttach";
		new GameObject("player_camera").AddComponent<SlowTimeController>();
		Child<UIMenuManager>(new GameObject("UI_ONGUI_HUD"), "Manager");
		hero.SetActive(true);
		// FreeAim sits under the Manager object, which is found by name.
		FreeAim freeAim = Child<FreeAim>(GameObject.Find("Manager"), "FreeAim");
		ScoreCounter scoreCounter = new GameObject("ScoreMasterCounter").AddComponent<ScoreCounter>();
		new GameObject("LevelTimerCounter").AddComponent<Timer>();
		new GameObject("SpeedComboCounter").AddComponent<ComboCounter>();
		// The audio system stays inactive until the music source and clip list are set.
		GameObject audioSystem = Inactive("_AudioSystem");
		MusicController music = audioSystem.AddComponent<MusicController>();
		music.musicSource = audioSystem.AddComponent<AudioSource>();
		music.ignoreActivatedClips = new AudioClip[0];
		audioSystem.SetActive(true);
		// The music is started so the test can check that ending the level stops it.
		music.musicSource.Play();
		PersistantLevelDataManager levelData = LevelDataManager();

		GameObject endScreen = new GameObject("SceneTransitionEndScreenCentralManager");
		Animation flash = Animated(endScreen, "Flash");
		endScreen.AddComponent<EndScreenSceneTransition>();
		SlideGUIControl slides = Child<SlideGUIControl>(endScreen, "Slides");
		UIMenu tally = Inactive("Tally").AddComponent<UIMenu>();
		// Only the third slide is a real menu; the test expects the end screen to show it.
		slides.slides = new UIMenu[] { null, null, tally };
		Engine.Step(0.1f);

		// Reaching the chopper should set the static levelEnded flag, mark the level ended, save
		// the armour value, write LevelUnlocked.dat and stop player input, scoring and music.
		reached.SendMessage("OnChopperTriggerEnter");
		Assert.True(ChopperReached.levelEnded);
		Assert.True(levelData.endReached);
		Assert.Equal(0.5f, levelData.affectThirdPercent);
		Assert.True(File.Exists(Application.persistentDataPath + "/LevelUnlocked.dat"));
		Assert.False(movement.enabled);
		Assert.False(freeAim.enabled);
		Assert.False(body.isKinematic);
		Assert.False(scoreCounter.enabled);
		Assert.False(music.enabled);
		Assert.False(music.musicSource.isPlaying);
		Assert.True(flash.isPlaying);
		Assert.True(tally.gameObject.activeSelf);

		// After music is re-enabled, a second entry must leave it enabled, showing the end
		// sequence runs only once while levelEnded stays set.
		music.enabled = true;
		reached.SendMessage("OnChopperTriggerEnter");
		Assert.True(music.enabled);
	}

	[Fact]
	public void CheckpointShowsItsMessageOncePerLevelAndFlaresEachTime()
	{
		Engine.Reset();
		LevelDataManager();
		InfoMessage message = InfoMessageBox("InfoMessagePositionerMessageBoxPlayAreaTopHalf");
		// The box's own display time, kept so later assertions can compare against it.
		float displayTime = message.displayTime;
		// The Probe on the flare effect lets the test count flares with FindObjectsOfType.
		GameObject effect = Engine.Prefab("Flare");
		effect.AddComponent<Probe>();
		// Builds a checkpoint sharing the flare effect, a "Spawn" clip, the "HalfWay" message and
		// a two-second message delay.
		Checkpoint Checkpoint(string name)
		{
			GameObject node = new GameObject(name);
			Checkpoint checkpoint = node.AddComponent<Checkpoint>();
			checkpoint.animationNode = Animated(node, "Spawn");
			checkpoint.spawnAnimation = checkpoint.animationNode.clip;
			checkpoint.checkPointEffect = effect;
			checkpoint.checkpointMessage = "HalfWay";
			checkpoint.messageDelay = 2f;
			return checkpoint;
		}
		Checkpoint first = Checkpoint("Checkpoint");
		DifficultySettings.Instance.currentDifficulty = DifficultyMode.Hard;

		// On Hard the message ID combines the difficulty and "HalfWay", and the display time grows
		// by the two-second delay.
		first.SendMessage("OnTriggerEnter");
		Assert.Equal("RESKIN_Hard_HalfWay", message.messageID);
		Assert.Equal(displayTime + 2f, message.displayTime);
		Assert.True(first.animationNode.IsPlaying("Spawn"));
		// After the display time plus 2.5 seconds the message has been cleared.
		Engine.Run(displayTime + 2.5f);
		Assert.Null(message.messageID);

		// A second entry shows no message again, yet after the two entries the test expects two
		// Probe objects.
		first.SendMessage("OnTriggerEnter");
		Assert.Null(message.messageID);
		Assert.Equal(2, Object.FindObjectsOfType(typeof(Probe)).Length);

		// The next checkpoint's message runs as long as the first's: the box's own time is back.
		Checkpoint("Checkpoint2").SendMessage("OnTriggerEnter");
		// Had the first checkpoint's extra 2 seconds stayed on the box, this would read
		// displayTime + 4; expecting + 2 shows the box's own time was restored.
		Assert.Equal(displayTime + 2f, message.displayTime);
	}

	[Fact]
	public void ClimbHangsOnTheAttachPointThenResumes()
	{
		Engine.Reset();
		GameObject hero = new GameObject("Hero");
		CharacterController controller = hero.AddComponent<CharacterController>();
		PlayerMovement movement = hero.AddComponent<PlayerMovement>();
		hero.AddComponent<PlayerAnimation>();
		// The HealthCube child carries a Rigidbody whose collision detection the climb is expected
		// to switch off.
		Rigidbody cube = Child<Rigidbody>(hero, "HealthCube");
		GameObject ledge = Inactive("Ledge");
		ClimbTrigger climb = ledge.AddComponent<ClimbTrigger>();
		climb.attachPoint = Child(ledge, "Attach").transform;
		climb.attachPoint.position = new Vector3(0f, 5f, 0f);
		ledge.SetActive(true);

		// Entering the ledge should disable the controller, movement and the cube's collision
		// detection.
		ledge.SendMessage("OnTriggerEnter");
		Assert.False(controller.enabled);
		Assert.False(movement.enabled);
		Assert.False(cube.detectCollisions);

		// Half a second later the hero is at the attach point's height of 5 and all three are on
		// again.
		Engine.Run(0.5f);
		Assert.Equal(5f, hero.transform.position.y);
		Assert.True(controller.enabled);
		Assert.True(movement.enabled);
		Assert.True(cube.detectCollisions);

		// A hero without a health cube, or with one that has no Rigidbody, moves on after the climb too.
		foreach (bool withCube in new[] { false, true })
		{
			Engine.Reset();
			GameObject bare = new GameObject("Hero");
			bare.AddComponent<CharacterController>();
			PlayerMovement moves = bare.AddComponent<PlayerMovement>();
			bare.AddComponent<PlayerAnimation>();
			// With withCube true the HealthCube child has no Rigidbody, which is the second case
			// the loop covers.
			if (withCube) Child(bare, "HealthCube");
			GameObject step = Inactive("Ledge");
			// The ledge itself serves as the attach point.
			step.AddComponent<ClimbTrigger>().attachPoint = step.transform;
			step.SetActive(true);
			step.SendMessage("OnTriggerEnter");
			Engine.Run(0.5f);
			Assert.True(moves.enabled);
		}
	}

	[Fact]
	public void CameraFollowsTheHerosHeightInTheZoneUntilTheJumpEnds()
	{
		Engine.Reset();
		GameObject hero = new GameObject("Hero");
		hero.tag = "Player";
		PlayerMovement movement = hero.AddComponent<PlayerMovement>();
		Collider heroCollider = hero.AddComponent<BoxCollider>();
		GameObject rig = new GameObject("CameraRig");
		rig.tag = "CameraRig";
		rig.transform.position = new Vector3(0f, 2f, -10f);
		FollowXYZ follow = rig.AddComponent<FollowXYZ>();
		follow.target = hero;
		// Only y is followed, so the rig keeps its x of 0 and z of -10.
		follow.followX = false;
		follow.followZ = false;
		// The follow starts disabled; entering the zone is expected to turn it on.
		follow.enabled = false;
		GameObject zoneNode = Inactive("Zone");
		CameraFollowYZone zone = zoneNode.AddComponent<CameraFollowYZone>();
		zone.followerObjectTag = "CameraRig";
		zone.heroTag = "Player";
		zone.followTillEndOfJump = true;
		zoneNode.SetActive(true);

		// The hero's collider is passed as the message argument so the zone can recognise the
		// hero.
		zone.SendMessage("OnTriggerEnter", heroCollider);
		Engine.Step(0.1f);
		hero.transform.position = new Vector3(3f, 3f, 0f);
		Engine.Step(0.1f);
		// The rig starts 2 above the hero at y 0; with the hero at y 3 it should reach y 5, while
		// the hero's x of 3 is ignored.
		Assert.Equal(new Vector3(0f, 5f, -10f), rig.transform.position);

		// Leaving the zone mid-jump with followTillEndOfJump keeps the follow on: hero y 4 puts
		// the rig at 6.
		movement.isJumping = true;
		zone.SendMessage("OnTriggerExit", heroCollider);
		hero.transform.position = new Vector3(3f, 4f, 0f);
		Engine.Step(0.1f);
		Assert.Equal(6f, rig.transform.position.y);
		// Once the jump ends the follow is disabled, so raising the hero to 10 leaves the rig at
		// 6.
		movement.isJumping = false;
		Engine.Step(0.1f);
		hero.transform.position = new Vector3(3f, 10f, 0f);
		Engine.Step(0.1f);
		Assert.False(follow.enabled);
		Assert.Equal(6f, rig.transform.position.y);
	}

	[Fact]
	public void KilledBikeStopsFollowingAndDisablesItsBehaviours()
	{
		Engine.Reset();
		GameObject rider = new GameObject("Rider");
		Health health = rider.AddComponent<Health>();
		GameObject bike = Inactive("Bike");
		Rigidbody body = bike.AddComponent<Rigidbody>();
		FollowXYZ follow = bike.AddComponent<FollowXYZ>();
		BikeRider bikeRider = bike.AddComponent<BikeRider>();
		bikeRider.rider = rider;
		// BikeDeath is given the rider behaviour to disable when the bike dies.
		bike.AddComponent<BikeDeath>().disableBehaviours = new MonoBehaviour[] { bikeRider };
		bike.SetActive(true);
		bike.transform.position = new Vector3(1f, 2f, 3f);
		// After one step the rider is expected to sit at the bike's position.
		Engine.Step(0.1f);
		Assert.Equal(bike.transform.position, rider.transform.position);

		// The test expects this damage to the rider's Health to stop the follow, mark it stopped
		// outside, make the body kinematic and disable the rider behaviour.
		health.Damage(new Health.OnDamagedParameters { damage = 5f });
		Assert.False(follow.enabled);
		Assert.True(follow.outsideStopped);
		Assert.True(body.isKinematic);
		Assert.False(bikeRider.enabled);
	}

	[Fact]
	public void TallyResetsTheLevelResultsThroughTheLevelDataManager()
	{
		Engine.Reset();
		PersistantLevelDataManager levelData = LevelDataManager();
		PersistantLevelData level = levelData.persistantLevelDataList[0];
		level.scores = new int[] { 900, 15, 4 };
		// A mayhem coin award is set to check that showing the tally leaves it unchanged.
		level.mayhemCoinsAwards[2] = 7;
		UIMenu tally = Inactive("Tally").AddComponent<UIMenu>();
		tally.gameObject.AddComponent<ScoreTally>();

		// Showing the tally is expected to set the target scores and zero the scores and last
		// scores through the level data manager.
		tally.Show(true);
		Assert.Equal(new int[] { 2000, 20, 0 }, level.targetScores);
		Assert.Equal(new int[] { 0, 0, 0 }, level.scores);
		Assert.Equal(new int[] { 0, 0, 0 }, level.lastScores);
		Assert.Equal(7, level.mayhemCoinsAwards[2]);
	}

	[Fact]
	public void MedalsRollToTheTargetWithThePitchRisingFromOne()
	{
		Engine.Reset();
		GameObject node = Inactive("Medals");
		MedalDisplay medals = node.AddComponent<MedalDisplay>();
		AudioSource audio = node.AddComponent<AudioSource>();
		medals.medalAniamtion = new Animation[3];
		for (int i = 0; i < 3; i++)
		{
			medals.medalAniamtion[i] = Animated(Child(node, "Medal" + i), "Fill");
		}
		// Each medal should raise the audio pitch by this step, starting from 1.
		medals.pitchIncrement = 0.2f;
		node.SetActive(true);

		// After one second the pitch is still 1 and the second medal has not started.
		medals.DisplayMedals(2, 0.5f);
		Engine.Step(1f);
		Assert.Equal(1f, audio.pitch, 3);
		Assert.False(medals.medalAniamtion[1].isPlaying);

		// One medal per full fill, ten seconds each.
		Engine.Run(10f, 0.5f);
		Assert.True(medals.medalAniamtion[0].isPlaying);
		Assert.False(medals.medalAniamtion[1].isPlaying);
		// Pitch goes 1, 1.2, 1.4 as the first and then the second medal finish their fill.
		Assert.Equal(1.2f, audio.pitch, 3);
		Engine.Run(10f, 0.5f);
		Assert.True(medals.medalAniamtion[1].isPlaying);
		Assert.Equal(0.21f, medals.medalAniamtion[2].transform.localPosition.y, 3);
		Assert.Equal(1.4f, audio.pitch, 3);
	}

	[Fact]
	public void ScoreOnStartAddsItsScoreComboAndCoinsWhenItsMomentComes()
	{
		Engine.Reset();
		GameObject master = new GameObject("ScoreMasterCounter");
		ScoreCounter scoreCounter = master.AddComponent<ScoreCounter>();
		scoreCounter.scoreCounter = master.AddComponent<StatCounter>();
		GameObject comboNode = new GameObject("Combo");
		ComboCounter combo = comboNode.AddComponent<ComboCounter>();
		combo.comboCounter = comboNode.AddComponent<StatCounterFloat>();
		combo.comboCounter.hudElement = comboNode.AddComponent<TextMesh>();
		combo.multiplyCounter = comboNode.AddComponent<StatCounter>();
		// The wallet starts at zero so the coin totals below come from the bonuses alone.
		Wallet.SetCoins(0);
		ScoreOnStart onStart = Inactive("Bonus").AddComponent<ScoreOnStart>();
		onStart.scoreAddition = 500;
		onStart.comboHitsAddition = 2;
		onStart.comboMultiplierAddition = 1;
		onStart.coinsAddition = 5;
		// Instantiate copies the inactive Bonus object with its settings; the copy is switched to
		// score only when picked up.
		ScoreOnStart onPickup = Object.Instantiate(onStart) as ScoreOnStart;
		onPickup.scoreWhen = ScoreOnStart.ScoreWhen.OnPickedup;
		onStart.gameObject.SetActive(true);
		onPickup.gameObject.SetActive(true);

		// After one step only the on-start bonus has applied: 500 score, combo count 1 with "2" on
		// its text, multiplier 1 and 5 coins.
		Engine.Step(0.1f);
		Assert.Equal(500, scoreCounter.scoreCounter.Count);
		Assert.Equal(1, combo.ComboCount);
		Assert.Equal("2", combo.comboCounter.hudElement.text);
		Assert.Equal(1, combo.multiplyCounter.Count);
		Assert.Equal(5, Wallet.GetCoins());

		// The pickup message applies the copy's bonus: score 500 + 500 = 1000 and coins 5 + 5 =
		// 10.
		onPickup.SendMessage("OnPickedUp");
		Assert.Equal(1000, scoreCounter.scoreCounter.Count);
		Assert.Equal(10, Wallet.GetCoins());
	}
}
