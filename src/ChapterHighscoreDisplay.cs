/*
 * Shows the summed high scores of one chapter's six levels in a given mode; chapter 2 adds scene
 * offsets 6 to 11 after sceneIndexStart.
 */
using UnityEngine;

public class ChapterHighscoreDisplay : MonoBehaviour
{
	public TextMesh scoreDisplay;
	public GameModes modeType;
	public int chapterIndex;

	PersistantLevelDataManager levelData;
	void Start()
	{
		levelData = PersistantLevelDataManager.GetDataManager();
	}
	
	void OnLevelDataLoaded()
	{
		RefreshHighscore();
	}

	void OnEnable()
	{
		// The first OnEnable runs before Start, so levelData is still null then; refreshing relies
		// on OnLevelDataLoaded or a later enable.
		if(levelData != null && levelData.IsDataLoaded)
		{
			RefreshHighscore();
		}
	}
	
	void RefreshHighscore()
	{
		int totalScore = 0;
		
		for( int i = ((chapterIndex -1) * 6); i < (chapterIndex * 6); i++ )
		{
	        totalScore += levelData.GetHighScore(levelData.sceneIndexStart + i, modeType);
		}
		
		DisplayHighscore(totalScore);
	}

	void DisplayHighscore(int score)
	{
		scoreDisplay.text = score.ToString();
	}
}
