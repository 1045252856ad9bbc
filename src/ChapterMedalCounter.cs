/*
 * Labels a chapter and shows the medals earned over its six levels out of 3 per level, e.g.
 * "7/18".
 */
using UnityEngine;

public class ChapterMedalCounter : MonoBehaviour
{
	public TextMesh chapterName;
	
	public TextMesh medalCounter;
	public int chapterNumber;
		
	PersistantLevelDataManager levelData;
	
	void Awake()
	{
		chapterName.text = "Chapter " + chapterNumber;
	}

	void OnLevelDataLoaded()
	{
		RefreshMedalCount();
	}

	void OnEnable()
	{
		// Fetches the manager here, so even the first enable can refresh once data is loaded.
		if(levelData == null)
			levelData = PersistantLevelDataManager.GetDataManager();
		
		if(levelData != null && levelData.IsDataLoaded)
		{
			RefreshMedalCount();
		}
	}
	
	void RefreshMedalCount()
	{
		if(levelData == null)
			levelData = PersistantLevelDataManager.GetDataManager();
		
		int count = 0;
		int totalGold = 0;
		
		// chapterNumber counts from 1: chapter 1 covers offsets 0 to 5.
		for(int i = ((chapterNumber -1) * 6); i < (chapterNumber * 6); i++)
		{
			count += levelData.GetLevelMedalCount(levelData.sceneIndexStart + i);
			
			totalGold += 3;
		}
		
		DisplayMedalCount(count, totalGold);
	}

	void DisplayMedalCount(int count, int max)
	{
		medalCounter.text = count.ToString() + "/" + max;
	}
}
