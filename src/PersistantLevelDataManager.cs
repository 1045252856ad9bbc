/*
 * Central holder of chapter layout, per-level data, saved scores and unlock state, which other
 * scripts find through the PersistantLevelDataManager tag. LevelLauncher derives its level range
 * and chapter store items from these fields, and LevelDataLoadedListener objects append themselves
 * to levelDataLoadedListeners.
 */
using UnityEngine;
using System.Collections.Generic;

public class PersistantLevelDataManager : MonoBehaviour
{
    //LevelData and LevelSaveData are linked by the scene index

    #region Class Constants
    private const int levelSaveVersionNumber = 1;
    #endregion

    #region IDs
    private const string ID_LEVEL_ID = "ID_LEVEL_ID";

    private const string ID_LEVEL_DATA_END = "ID_LEVEL_DATA_END";
    #endregion

    private static PersistantLevelDataManager levelDataManagerInstance = null;

    #region Static Fields
    #endregion

    #region Editor Fields
    public string[] chapterNames;
    /// <summary>
    /// With sceneIndexStart 2, chapterCount 4 and chapterLevelCount 5, LevelLauncher treats indices
    /// 2 to 21 as levels and anything from 22 on as past the end.
    /// </summary>
    public int chapterLevelCount;
    public int chapterCount;

    public int firstLevelSceneIndex;
    public int sceneIndexStart;

    public string chapterLeaderboardNamePrefix;
    public string overallLeaderboardID;

    public string missionHeadingTopDefault;
    public string missionHeadingBottomDefault;
    public string chapterHeadingBottomDefault;
    #endregion

    #region Private Fields
    private string unlockedFileName;
    private string saveFileNamePostFix;

    private bool debugSave = true;

    private LevelData[] levelData;
    private LevelSaveData[] scores;

    /// <summary>
    /// Both dictionaries are keyed by level ID string, one mapping to LevelData and one to
    /// LevelSaveData.
    /// </summary>
    private Dictionary<string, LevelData> levelIDLevelDataMap;
    private Dictionary<string, LevelSaveData> levelIDLevelSaveDataMap;

    public bool clearSaveAndUnlockData;
    public bool deleteSaveDataOnStart;

    /// <summary>
    /// Replaced by a longer copy each time a LevelDataLoadedListener wakes, so it holds one entry
    /// per registered listener.
    /// </summary>
    public GameObject[] levelDataLoadedListeners;

    /// <summary>
    /// LevelLauncher indexes this by chapter, so it needs a store item ID for every chapter that
    /// can be locked.
    /// </summary>
    public string[] chapterUnlockStoreItemIDs;

    private bool testingUnlockables;
    private bool unlockAll;
    #endregion

    private string authenticatedFileName;

    private ulong loadedUnlockedCRC;
    private ulong loadedScoresCRC;

    public void UnlockChapterCompletely(int chapterIndex)
    {
    }

    public void UnlockLevel(int levelIndex)
    {
    }

    private void SetSurvivalChapterScore(int levelIndex, int newScore)
    {
    }

    public void SetHighscore(int levelIndex, int newScore, GameModes gameMode)
    {
    }




    #region Standard Methods

    void Awake()
    {
    }

    void OnDestroy()
    {
    }

    void OnEnable()
    {
    }

    void ResetScoresData()
    {
    }

    void ResetLevelData()
    {
    }


    public void PlayerIDChanged(string newPlayerID, string oldPlayerID)
    {
    }

    #region Save - Load Methods
    //if playerIDAuthenticated:
    // If the playerID has changed, should we copy the data to the new playerID.
    public void DeleteSaveData(string playerID, string deviceID, bool playerIDAuthenticated)
    {
    }

    public void Save(string playerID, string deviceID, bool playerIDAuthenticated)
    {
    }

    public void SaveUnlocked()
    {
    }

    public void SaveScores(string saveFileName)
    {
    }

    public void LoadUnlocked(string playerID, string deviceID, bool playerIDAuthenticated)
    {
    }

    public void LoadScores(string playerID, string deviceID, bool playerIDAuthenticated)
    {
    }

    public void FireOnLevelDataLoadedEvent()
    {
    }
    #endregion
    #endregion

    void Update()
    {
    }
}
