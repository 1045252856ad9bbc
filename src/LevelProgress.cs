/*
 * Which chapter a level scene belongs to: chapters are runs of chapterLevelCount scenes from
 * sceneIndexStart on, as the level data manager lays them out.
 */
public static class LevelProgress
{
	public static bool IsChapterOneSceneIndex(int sceneIndex)
	{
		return IsChapterSceneIndex(0, sceneIndex);
	}

	public static bool IsChapterTwoSceneIndex(int sceneIndex)
	{
		return IsChapterSceneIndex(1, sceneIndex);
	}

	public static bool IsChapterThreeSceneIndex(int sceneIndex)
	{
		return IsChapterSceneIndex(2, sceneIndex);
	}

	public static bool IsChapterFourSceneIndex(int sceneIndex)
	{
		return IsChapterSceneIndex(3, sceneIndex);
	}

	public static bool IsChapterFiveSceneIndex(int sceneIndex)
	{
		return IsChapterSceneIndex(4, sceneIndex);
	}

	static bool IsChapterSceneIndex(int chapterIndex, int sceneIndex)
	{
		PersistantLevelDataManager levelData = PersistantLevelDataManager.GetDataManager();
		int firstScene = levelData.sceneIndexStart + chapterIndex * levelData.chapterLevelCount;

		return sceneIndex >= firstScene && sceneIndex < firstScene + levelData.chapterLevelCount;
	}
}
