/*
 * Central holder of chapter layout, per-level data, saved scores and unlock state, which other
 * scripts find through the PersistantLevelDataManager tag. LevelLauncher derives its level range
 * and chapter store items from these fields, and LevelDataLoadedListener objects append themselves
 * to levelDataLoadedListeners.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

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
    public static PersistantLevelDataManager instance
    {
        get { return levelDataManagerInstance; }
    }

    public static PersistantLevelDataManager GetDataManager()
    {
        return levelDataManagerInstance;
    }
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

    private Action onLevelDataLoaded;
    #endregion

    /// <summary>
    /// One entry per LevelData child, in the same order as levelData and scores; level i plays
    /// scene sceneIndexStart + i.
    /// </summary>
    public PersistantLevelData[] persistantLevelDataList;
    public bool levelsLoaded;

    public bool endReached;
    public string message;
    public float affectThirdPercent;
    public float affectSecondPercent;
    public float affectSoldierPercent;

    public bool IsDataLoaded
    {
        get { return levelsLoaded; }
    }

    public int currentLevelIndex
    {
        get { return Application.loadedLevel - sceneIndexStart; }
    }

    /// <summary>
    /// The LevelData of the loaded scene, or null outside the levels.
    /// </summary>
    public LevelData LevelData
    {
        get { return (currentLevelIndex >= 0 && currentLevelIndex < levelData.Length) ? levelData[currentLevelIndex] : null; }
    }

    private string authenticatedFileName;

    private ulong loadedUnlockedCRC;
    private ulong loadedScoresCRC;

    // Level indices taken by these methods are scene indices, as LevelLauncher uses them.
    public void UnlockChapterCompletely(int chapterIndex)
    {
        for (int i = 0; i < chapterLevelCount; i++)
        {
            scores[chapterIndex * chapterLevelCount + i].unlocked = true;
        }
        SaveUnlocked();
    }

    public void UnlockLevel(int levelIndex)
    {
        GetLevelSaveData(levelIndex).unlocked = true;
        SaveUnlocked();
    }

    public bool IsLevelUnlocked(int levelIndex)
    {
        return GetLevelSaveData(levelIndex).unlocked;
    }

    LevelSaveData GetLevelSaveData(int levelIndex)
    {
        return scores[levelIndex - sceneIndexStart];
    }

    private void SetSurvivalChapterScore(int levelIndex, int newScore)
    {
    }

    public void SetHighscore(int levelIndex, int newScore, GameModes gameMode)
    {
        GetLevelSaveData(levelIndex).SetHighscore(newScore, gameMode, true);
    }

    public int GetHighScore(int levelIndex, GameModes gameMode)
    {
        return GetLevelSaveData(levelIndex).GetHighscore(gameMode);
    }

    /// <summary>
    /// One medal for each of the level's medalAwardValues its classic high score reaches.
    /// </summary>
    public int GetLevelMedalCount(int levelIndex)
    {
        int count = 0;
        int highscore = GetHighScore(levelIndex, GameModes.Classic);
        foreach (int medalValue in levelData[levelIndex - sceneIndexStart].medalAwardValues)
        {
            if (highscore >= medalValue)
            {
                count++;
            }
        }
        return count;
    }

    public AudioClip GetAmbientTrack()
    {
        return LevelData != null ? LevelData.ambientSound : null;
    }

    public PersistantLevelData GetCurrentSelectedPersistentLevelData()
    {
        return LevelData != null ? persistantLevelDataList[currentLevelIndex] : null;
    }

    /// <summary>
    /// Medal state of a tally category of the current level: a medal per full target reached (up
    /// to Gold, the rest counted as extra) and the fill towards the next one.
    /// </summary>
    public void CalcMedalInfo(int scoreIndex, out MedalType medalType, out int targetScore, out int currentScore, out float percentComplete, out int extraMedals)
    {
        PersistantLevelData data = persistantLevelDataList[currentLevelIndex];
        targetScore = data.targetScores[scoreIndex];
        currentScore = data.scores[scoreIndex];
        int medals = targetScore > 0 ? currentScore / targetScore : 0;
        medalType = (MedalType)Mathf.Min(medals, (int)MedalType.Gold);
        extraMedals = medals - (int)medalType;
        percentComplete = targetScore > 0 ? (float)(currentScore % targetScore) / targetScore : 0.0f;
    }

    public void SaveLevelResult(int scoreIndex, int score, int lastScore)
    {
        PersistantLevelData data = persistantLevelDataList[currentLevelIndex];
        data.scores[scoreIndex] = score;
        data.lastScores[scoreIndex] = lastScore;
    }

    public int UnlockMayhemCoinsAward(int scoreIndex)
    {
        return persistantLevelDataList[currentLevelIndex].mayhemCoinsAwards[scoreIndex];
    }

    public void UnlockMayhemCoinsAward(int scoreIndex, int coins)
    {
        persistantLevelDataList[currentLevelIndex].mayhemCoinsAwards[scoreIndex] = coins;
    }

    public void RegisterOnLevelDataLoadedDelegate(Action callback)
    {
        onLevelDataLoaded += callback;
    }




    #region Standard Methods

    void Awake()
    {
        if (levelDataManagerInstance == null)
        {
            levelDataManagerInstance = this;
        }

        unlockedFileName = Application.persistentDataPath + "/LevelUnlocked.dat";
        saveFileNamePostFix = "LevelScores.dat";

        // The scene gives the levels as LevelData components on this object and its children.
        levelData = GetComponentsInChildren<LevelData>(true);
        scores = new LevelSaveData[levelData.Length];
        persistantLevelDataList = new PersistantLevelData[levelData.Length];
        for (int i = 0; i < levelData.Length; i++)
        {
            int sceneIndex = sceneIndexStart + i;
            levelData[i].SceneIndex = sceneIndex;
            scores[i] = new LevelSaveData();
            // Levels up to the first level's scene start unlocked; the saved unlocks replace this.
            scores[i].Initialise(sceneIndex, levelData[i].levelID, sceneIndex <= firstLevelSceneIndex);
            persistantLevelDataList[i] = new PersistantLevelData(levelData[i], scores[i]);
        }
    }

    void OnDestroy()
    {
        SaveGameManager.onLevelEndedEvent -= Save;
        SaveGameManager.onStoreItemPurchasedEvent -= Save;
        SaveGameManager.onAuthenticationChangedEvent -= LoadScores;
    }

    void OnEnable()
    {
        SaveGameManager.RegistrationHelper(ref SaveGameManager.onLevelEndedEvent, Save);
        SaveGameManager.RegistrationHelper(ref SaveGameManager.onStoreItemPurchasedEvent, Save);
        SaveGameManager.RegistrationHelper(ref SaveGameManager.onAuthenticationChangedEvent, LoadScores);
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
        SaveUnlocked();
        SaveScores(Application.persistentDataPath + "/" + playerID + saveFileNamePostFix);
    }

    public void SaveUnlocked()
    {
        WriteLevelFile(unlockedFileName, true);
    }

    public void SaveScores(string saveFileName)
    {
        WriteLevelFile(saveFileName, false);
    }

    public void LoadUnlocked(string playerID, string deviceID, bool playerIDAuthenticated)
    {
        ReadLevelFile(unlockedFileName, true);
    }

    public void LoadScores(string playerID, string deviceID, bool playerIDAuthenticated)
    {
        ReadLevelFile(Application.persistentDataPath + "/" + playerID + saveFileNamePostFix, false);
        FireOnLevelDataLoadedEvent();
    }

    // File layout: version number, then ID_LEVEL_ID and one LevelSaveData record per level, then
    // ID_LEVEL_DATA_END.
    void WriteLevelFile(string fileName, bool unlockedRecords)
    {
        BinaryWriter writer = new BinaryWriter(File.Open(fileName, FileMode.Create));
        writer.Write(levelSaveVersionNumber);
        for (int i = 0; i < scores.Length; i++)
        {
            writer.Write(ID_LEVEL_ID);
            if (unlockedRecords)
            {
                scores[i].WriteUnlocked(ref writer);
            }
            else
            {
                scores[i].WriteScores(ref writer);
            }
        }
        writer.Write(ID_LEVEL_DATA_END);
        writer.Close();
        if (debugSave)
        {
            Debug.Log("PersistantLevelDataManager saved " + fileName);
        }
    }

    void ReadLevelFile(string fileName, bool unlockedRecords)
    {
        if (!File.Exists(fileName))
        {
            return;
        }
        BinaryReader reader = new BinaryReader(File.OpenRead(fileName));
        if (reader.ReadInt32() == levelSaveVersionNumber)
        {
            for (int i = 0; i < scores.Length && reader.ReadString().Equals(ID_LEVEL_ID); i++)
            {
                if (unlockedRecords)
                {
                    LevelSaveData.ReadUnlocked(scores[i], ref reader);
                }
                else
                {
                    LevelSaveData.Read(scores[i], ref reader);
                }
            }
        }
        reader.Close();
    }

    public void FireOnLevelDataLoadedEvent()
    {
        levelsLoaded = true;
        if (onLevelDataLoaded != null)
        {
            onLevelDataLoaded();
        }
        foreach (GameObject listener in levelDataLoadedListeners)
        {
            if (listener != null)
            {
                listener.SendMessage("OnLevelDataLoaded", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    #endregion
    #endregion

    void Update()
    {
        // First load once every object's Start has run, so the listeners are registered.
        if (!levelsLoaded)
        {
            SaveGameManager.Trigger(LoadUnlocked, false);
            SaveGameManager.Trigger(Wallet.LoadWallet, false);
            SaveGameManager.Trigger(LoadScores, false);
        }
    }
}
