/*
 * Boots a scene through UISpawner and checks what it spawns and which scripts get OnPostLoad,
 * across two scenes. Spawner and Recorder set their fields on inactive objects and only then
 * activate them, so each script's Awake sees its settings. The first frame is expected to wake the
 * kept managers before the menus, and to post-load plain, registering and spawned scripts once
 * each. The second scene's spawner is expected to reuse those managers, and stderr must stay empty
 * throughout.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Scene;

public class BootTests
{
	// A script that wants OnPostLoad as ChopperDropOff does; it registers in Awake when asked, as PickupItem does.
	public class PostLoadRecorder : MonoBehaviour, UISpawner.PostLoadMessage
	{
		public bool register;
		public int postLoads;
		void Awake() { if (register) UISpawner.RegisterPostLoadMessageObject(this); }
		public void OnPostLoad() { postLoads++; }
	}

	static UISpawner Spawner(GameObject saveGame, GameObject data, GameObject achievements, GameObject menus)
	{
		GameObject gameObject = Inactive("UISpawner");
		UISpawner spawner = gameObject.AddComponent<UISpawner>();
		spawner.spawnScene = true;
		spawner.saveGameManager = saveGame;
		spawner.persistantDataManager = data;
		spawner.achievements = achievements;
		spawner.uiManager = menus;
		gameObject.SetActive(true);
		return spawner;
	}

	static int Live(System.Type type)
	{
		return UnityEngine.Object.FindObjectsOfType(type).Length;
	}

	static PostLoadRecorder Recorder(string name, bool register)
	{
		GameObject gameObject = Inactive(name);
		PostLoadRecorder recorder = gameObject.AddComponent<PostLoadRecorder>();
		recorder.register = register;
		gameObject.SetActive(true);
		return recorder;
	}

	[Fact]
	public void SpawnsEachPrefabOnceBeforeTheMenusAndPostLoadsEachLevelsScriptsOnce()
	{
		Engine.Reset();
		Engine.levelNames = new string[] { "StartScreen", "BaseCamp" };
		// Cleared through reflection so the spawner starts as on a first launch, whatever an
		// earlier test left in this static field.
		typeof(UISpawner).GetField("spawned", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		GameObject saveGame = Engine.Prefab("_SaveGameManager");
		saveGame.AddComponent<SaveGameManager>();
		GameObject data = Engine.Prefab("_PersistantDataManager");
		data.AddComponent<PersistantDataSingleton>();
		GameObject achievements = Engine.Prefab("_Achievements");
		achievements.AddComponent<InGameAchievementControl>();
		achievements.tag = "AchievementControl";
		GameObject menus = Engine.Prefab("_MissionControl");
		AchievementCounter counter = Child<AchievementCounter>(menus, "Counter");
		counter.text = counter.gameObject.AddComponent<TextMesh>();
		Child<PostLoadRecorder>(menus, "KeptRecorder");
		// Script errors are written to stderr; capturing them lets the second half assert that
		// none were written.
		TextWriter stderr = Console.Error;
		StringWriter errors = new StringWriter();
		Console.SetError(errors);

		Spawner(saveGame, data, achievements, menus);
		PostLoadRecorder plain = Recorder("plain", false);
		PostLoadRecorder registered = Recorder("registered", true);
		Engine.Step(0.1f);
		TextMesh counted = GameObject.Find("Counter").GetComponent<TextMesh>();
		// The menus woke after the managers they use: the counter counted, and no script failed.
		Assert.Equal("0/" + InGameAchievementControl.instance.achievements.Length, counted.text);
		// Awarding the first achievement must move the counter one step, for example from 0/5 to
		// 1/5 with five achievements.
		AchievementControl.AwardAchievement(InGameAchievementControl.instance.achievements[0].id);
		Assert.Equal("1/" + InGameAchievementControl.instance.achievements.Length, counted.text);
		Assert.Equal(1, Live(typeof(SaveGameManager)));
		Assert.Equal(1, Live(typeof(PersistantDataSingleton)));
		Assert.Equal(1, plain.postLoads);
		Assert.Equal(1, registered.postLoads);
		PostLoadRecorder kept = GameObject.Find("KeptRecorder").GetComponent<PostLoadRecorder>();
		Assert.Equal(1, kept.postLoads);
		Assert.True(UISpawner.IsUimFeatureOperational());

		// The next scene has its own UISpawner: the kept managers are not spawned again and the kept
		// script is not post-loaded again; the level's own scripts are, and one that registers late at once.
		Application.LoadLevel(1);
		Spawner(saveGame, data, achievements, menus);
		PostLoadRecorder next = Recorder("next", false);
		Engine.Run(0.5f);
		// Created after the level's post-load pass is over, so the assertion below expects it to
		// be post-loaded as soon as it registers in Awake.
		PostLoadRecorder late = Recorder("late", true);
		// Stderr is restored before any assertion, so a failing one does not leave the console
		// redirected for the tests that follow.
		Console.SetError(stderr);
		Assert.Equal("", errors.ToString());
		Assert.Equal(1, Live(typeof(SaveGameManager)));
		Assert.Equal(1, Live(typeof(PersistantDataSingleton)));
		Assert.Equal(1, kept.postLoads);
		Assert.Equal(1, next.postLoads);
		Assert.Equal(1, late.postLoads);
	}
}
