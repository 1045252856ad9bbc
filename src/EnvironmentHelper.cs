/*
 * Where the game is: the level data manager, and whether a main menu scene (one before the first
 * level scene) is loaded.
 */
using UnityEngine;

public static class EnvironmentHelper
{
	public static PersistantLevelDataManager FindLevelDataManager()
	{
		return PersistantLevelDataManager.GetDataManager();
	}

	public static bool IsInAMainMenu()
	{
		return Application.loadedLevel < FindLevelDataManager().sceneIndexStart;
	}
}
