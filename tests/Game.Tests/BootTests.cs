using System.Reflection;
using UnityEngine;
using Xunit;
using static Scene;

public class BootTests
{
	// A script of the kind that asks UISpawner for OnPostLoad (as PreLoadStoreIcons and RoboInvicibility do).
	public class PostLoadRecorder : MonoBehaviour, UISpawner.PostLoadMessage
	{
		public int postLoads;
		public void OnPostLoad() { postLoads++; }
	}

	static UISpawner Spawner(GameObject saveGame, GameObject data)
	{
		GameObject gameObject = Inactive("UISpawner");
		UISpawner spawner = gameObject.AddComponent<UISpawner>();
		spawner.spawnScene = true;
		spawner.saveGameManager = saveGame;
		spawner.persistantDataManager = data;
		gameObject.SetActive(true);
		return spawner;
	}

	static int Live(System.Type type)
	{
		return Object.FindObjectsOfType(type).Length;
	}

	[Fact]
	public void J1_SpawnsEachPrefabOnceKeepsItAcrossLoadsAndPostLoadsRegisteredScripts()
	{
		Engine.Reset();
		Engine.levelNames = new string[] { "StartScreen", "BaseCamp" };
		foreach (string name in new string[] { "spawned", "postLoadingCalled", "postLoadingMessageObjects" })
		{
			typeof(UISpawner).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}
		GameObject saveGame = Engine.Prefab("_SaveGameManager");
		saveGame.AddComponent<SaveGameManager>();
		GameObject data = Engine.Prefab("_PersistantDataManager");
		data.AddComponent<PersistantDataSingleton>();
		PostLoadRecorder registered = new GameObject("registered").AddComponent<PostLoadRecorder>();
		PostLoadRecorder unregistered = new GameObject("unregistered").AddComponent<PostLoadRecorder>();
		UISpawner.RegisterPostLoadMessageObject(registered);
		UISpawner.RegisterPostLoadMessageObject(unregistered);
		UISpawner.UnregisterPostLoadMessageObject(unregistered);

		Spawner(saveGame, data);
		Engine.Step(0.1f);
		Assert.Equal(1, Live(typeof(SaveGameManager)));
		Assert.Equal(1, Live(typeof(PersistantDataSingleton)));
		Assert.Equal(1, registered.postLoads);
		Assert.Equal(0, unregistered.postLoads);
		Assert.True(UISpawner.IsUimFeatureOperational());

		// The next scene has its own UISpawner: the kept managers are not spawned again.
		Application.LoadLevel(1);
		Spawner(saveGame, data);
		Engine.Run(0.5f);
		Assert.Equal(1, Live(typeof(SaveGameManager)));
		Assert.Equal(1, Live(typeof(PersistantDataSingleton)));
		Assert.Equal(1, registered.postLoads);
	}
}
