/*
 * One entry of PersistantLevelDataManager.persistantLevelDataList: the level's name and lock state
 * come from its LevelData and LevelSaveData, and the three score categories of the end-of-level
 * tally (score, accuracy, end points) keep their target, best and last values.
 */
public class PersistantLevelData
{
	LevelData levelData;
	LevelSaveData saveData;

	public GameMode gameMode;
	public bool levelHidden;

	public int[] targetScores = new int[3];
	public int[] scores = new int[3];
	public int[] lastScores = new int[3];
	public int[] mayhemCoinsAwards = new int[3];

	public PersistantLevelData(LevelData _levelData, LevelSaveData _saveData)
	{
		levelData = _levelData;
		saveData = _saveData;
	}

	public string displayName
	{
		get { return levelData.displayName; }
	}

	public bool lockedState
	{
		get { return !saveData.unlocked; }
	}
}
