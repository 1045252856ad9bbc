using UnityEngine;

namespace StoreKit
{
	/*
	 * The current level's identifier, and saving: SaveAllTransactions runs the level-ended savers of
	 * SaveGameManager (writing PlayerPrefs when asked).
	 */
	public static class TransactionManager
	{
		public static Identifier GetCurrentLevelId(bool refresh)
		{
			PersistantLevelDataManager levelData = PersistantLevelDataManager.GetDataManager();
			return new Identifier("Level", Application.loadedLevel, levelData.currentLevelIndex / levelData.chapterLevelCount);
		}
		
		public static void SaveAllTransactions(bool writePlayerPrefs)
		{
			SaveGameManager.Trigger(SaveGameManager.onLevelEndedEvent, writePlayerPrefs);
		}
	}
}
