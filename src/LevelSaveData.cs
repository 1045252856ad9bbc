/*
 * Holds one level's saved state: an unlocked flag, plus a high score and a has-been-set flag for
 * each game mode. It writes and reads this state with BinaryWriter and BinaryReader as two
 * separate record types. Each record starts with the level ID and scene index, pairs every value
 * with a tag string, and ends with ID_SCORE_END. The static Read and ReadUnlocked walk the stream
 * in exactly the order WriteScores and WriteUnlocked produce it. Outside loading, SetHighscore is
 * the only code that changes scores, and Initialise fills the identity and unlocked flag.
 */
using UnityEngine;
using System;
using System.IO;

[Serializable]
public class LevelSaveData
{
    #region IDs
    /// <summary>
    /// Tags are written with BinaryWriter.Write(string), which prefixes the length, and the readers
    /// compare each tag before reading the value that follows it.
    /// </summary>
    private const string ID_UNLOCKED = "ID_UNLOCKED";
    #region Mode Data
    // Mode Data
    private const string ID_MODE = "ID_MODE";

    private const string ID_MODE_END = "ID_MODE_END";

    /// <summary>
    /// Precedes each mode's bool set flag; ID_MODE_SCORE precedes the matching int score.
    /// </summary>
    private const string ID_MODE_SCORE_SET = "ID_MODE_SCORE_SET";	// M_S
    private const string ID_MODE_SCORE = "ID_MODE_SCORE";		// M
    #endregion
    #region ID Mode - End
    private const string ID_SCORE_END = "ID_SCORE_END";
    #endregion
    #endregion

    /// <summary>
    /// Each score has a companion set flag; while it is false, the first in-game score is stored
    /// whatever its value.
    /// </summary>
    private int classicHighscore;
    private bool classicHighscoreSet;

    private int precisionHighscore;
    private bool precisionHighscoreSet;

    private int arcadeHighscore = 0;
    private bool arcadeHighscoreSet;

    private int survivalHighscore;
    private bool survivalHighscoreSet;

    private int timebombHighscore;
    private bool timebombHighscoreSet;

    public string levelID;
    public int sceneIndex;

    public bool unlocked;

    /// <summary>
    /// Sets only the identity and unlock state; scores and set flags keep whatever they already
    /// hold.
    /// </summary>
    public void Initialise(int _sceneIndex, string _levelID, bool _unlocked)
    {
        sceneIndex = _sceneIndex;
        levelID = _levelID;

        unlocked = _unlocked;

    }

    /// <summary>
    /// Passes ingame as false, so this overload never changes a stored score. It only marks the
    /// mode as set and logs the value passed.
    /// </summary>
    public void SetHighscore(int newHighscore, GameModes gameMode)
    {
        SetHighscore(newHighscore, gameMode, false);
    }


    public void SetHighscore(int newHighscore, GameModes gameMode, bool ingame)
    {
        switch (gameMode)
        {
            case GameModes.Classic:
                {
                    // A score is stored only for in-game calls, and then only when the mode has no
                    // score yet or the new score is higher: with 120 stored, 90 leaves 120 in
                    // place and 150 replaces it. The set flag below is raised whether or not the
                    // score changed.
                    if ((classicHighscoreSet == false || newHighscore > classicHighscore) && ingame==true)
                    {
                        classicHighscore = newHighscore;
                    }
                    SetHighscoreSet(true, GameModes.Classic);
                    Debug.Log("SetHighscore - Classic Mode. Score: " + newHighscore);
                }
                break;
            case GameModes.Precision:
                {
                    if ((precisionHighscoreSet == false || newHighscore > precisionHighscore)  && ingame == true)
                    {
                        precisionHighscore = newHighscore;
                    }
                    SetHighscoreSet(true, GameModes.Precision);
                    Debug.Log("SetHighscore - Precision Mode. Score: " + newHighscore);
                }
                break;
            case GameModes.Arcade:
                {
                    if ((arcadeHighscoreSet == false || newHighscore > arcadeHighscore)  && ingame == true)
                    {
                        arcadeHighscore = newHighscore;
                    }
                    SetHighscoreSet(true, GameModes.Arcade);
                    Debug.Log("SetHighscore - Arcade Mode. Score: " + newHighscore);
                }
                break;
            case GameModes.Survival:
                {
                    if ((survivalHighscoreSet == false || newHighscore > survivalHighscore) && ingame == true)
                    {
                        survivalHighscore = newHighscore;
                    }
                    SetHighscoreSet(true, GameModes.Survival);
                    Debug.Log("SetHighscore - Survival Mode. Score: " + newHighscore);
                }
                break;
            case GameModes.Timebomb:
                {
                    if ((timebombHighscoreSet == false || newHighscore > timebombHighscore) && ingame == true)
                    {
                        timebombHighscore = newHighscore;
                    }
                    SetHighscoreSet(true, GameModes.Timebomb);
                    Debug.Log("SetHighscore - Timebomb Mode. Score: " + newHighscore);
                }
                break;
        }
    }

    public int GetHighscore(GameModes gameMode)
    {
        switch (gameMode)
        {
            case GameModes.Classic:
                return classicHighscore;
            case GameModes.Precision:
                return precisionHighscore;
            case GameModes.Arcade:
                return arcadeHighscore;
            case GameModes.Survival:
                return survivalHighscore;
            case GameModes.Timebomb:
                return timebombHighscore;
        }
        return 0;
    }

    /// <summary>
    /// Touches only the set flags; a value without a case is ignored here, just as it is in
    /// SetHighscore.
    /// </summary>
    private void SetHighscoreSet(bool newHighscoreSet, GameModes gameMode)
    {
        switch (gameMode)
        {
            case GameModes.Classic:
                {
                    classicHighscoreSet = newHighscoreSet;
                    Debug.Log("SetHighscoreSet - Classic Mode.");
                }
                break;
            case GameModes.Precision:
                {
                    precisionHighscoreSet = newHighscoreSet;
                    Debug.Log("SetHighscoreSet - Precision Mode.");
                }
                break;
            case GameModes.Arcade:
                {
                    arcadeHighscoreSet = newHighscoreSet;
                    Debug.Log("SetHighscoreSet - Arcade Mode.");
                }
                break;
            case GameModes.Survival:
                {
                    survivalHighscoreSet = newHighscoreSet;
                    Debug.Log("SetHighscoreSet - Survival Mode.");
                }
                break;
            case GameModes.Timebomb:
                {
                    timebombHighscoreSet = newHighscoreSet;
                    Debug.Log("SetHighscoreSet - Timebomb Mode.");
                }
                break;
        }

    }

    /// <summary>
    /// Record layout, in order: level ID, scene index and ID_MODE. Then come five tag pairs for
    /// classic, precision, arcade, timebomb and survival, each written as ID_MODE_SCORE_SET with a
    /// bool and ID_MODE_SCORE with an int. ID_MODE_END and ID_SCORE_END close the record. Read
    /// expects this exact order, so adding, removing or reordering a slot needs the same change
    /// there.
    /// </summary>
    public void WriteScores(ref BinaryWriter writer)
    {
        writer.Write(levelID);
        writer.Write(sceneIndex);

        // Basic modes.
        writer.Write(ID_MODE);

        writer.Write(ID_MODE_SCORE_SET);
        writer.Write(classicHighscoreSet);

        writer.Write(ID_MODE_SCORE);
        writer.Write(classicHighscore);

        writer.Write(ID_MODE_SCORE_SET);
        writer.Write(precisionHighscoreSet);

        writer.Write(ID_MODE_SCORE);
        writer.Write(precisionHighscore);

        writer.Write(ID_MODE_SCORE_SET);
        writer.Write(arcadeHighscoreSet);

        writer.Write(ID_MODE_SCORE);
        writer.Write(arcadeHighscore);

        //Always write zero for time bomb as it has been removed for V1.1
        int zeroHighscore = 0;
        // The slot is still written so that survival stays in fifth position, where Read looks for
        // it.
        bool zeroHighscoreSet = false;
        writer.Write(ID_MODE_SCORE_SET);
        writer.Write(zeroHighscoreSet);

        writer.Write(ID_MODE_SCORE);
        writer.Write(zeroHighscore);

        writer.Write(ID_MODE_SCORE_SET);
        writer.Write(survivalHighscoreSet);

        writer.Write(ID_MODE_SCORE);
        writer.Write(survivalHighscore);

        writer.Write(ID_MODE_END);

        writer.Write(ID_SCORE_END);
    }

    /// <summary>
    /// Smaller record made of level ID, scene index, ID_UNLOCKED with the bool, and ID_SCORE_END;
    /// ReadUnlocked reads the same sequence.
    /// </summary>
    public void WriteUnlocked(ref BinaryWriter writer)
    {
        writer.Write(levelID);
        writer.Write(sceneIndex);

        // Basic modes.
        writer.Write(ID_UNLOCKED);

        writer.Write(unlocked);

        writer.Write(ID_SCORE_END);
    }

    public static void Read(LevelSaveData levelData, ref BinaryReader reader)
    {
        string levelID = reader.ReadString();
        int sceneIndex = reader.ReadInt32();
        // A record whose ID or index differs from this object is not rejected. A warning is logged
        // and the object takes the file's values, so the scores that follow are loaded onto it
        // anyway.
        if (!levelID.Equals(levelData.levelID) || sceneIndex != levelData.sceneIndex)
        {
            Debug.LogWarning("MISMATCH in Level Save Data File: levelID " + levelID + " - " + levelData.levelID + " - SceneIndex " + sceneIndex + " - " + levelData.sceneIndex);
            levelData.levelID = levelID;
            levelData.sceneIndex = sceneIndex;
        }

        // Basic modes
        if (reader.ReadString().Equals(ID_MODE))
        {
            // Each flag and score is taken only after the tag read just before it matches the
            // expected constant.
            if (reader.ReadString().Equals(ID_MODE_SCORE_SET))
            {
                levelData.classicHighscoreSet = reader.ReadBoolean();
                if (reader.ReadString().Equals(ID_MODE_SCORE))
                {
                    levelData.classicHighscore = reader.ReadInt32();
                }
            }
            if (reader.ReadString().Equals(ID_MODE_SCORE_SET))
            {
                levelData.precisionHighscoreSet = reader.ReadBoolean();
                if (reader.ReadString().Equals(ID_MODE_SCORE))
                {
                    levelData.precisionHighscore = reader.ReadInt32();
                }
            }
            if (reader.ReadString().Equals(ID_MODE_SCORE_SET))
            {
                levelData.arcadeHighscoreSet = reader.ReadBoolean();
                if (reader.ReadString().Equals(ID_MODE_SCORE))
                {
                    levelData.arcadeHighscore = reader.ReadInt32();
                }
            }
            if (reader.ReadString().Equals(ID_MODE_SCORE_SET))
            {
                levelData.timebombHighscoreSet = reader.ReadBoolean();
                if (reader.ReadString().Equals(ID_MODE_SCORE))
                {
                    levelData.timebombHighscore = reader.ReadInt32();
                }
            }
            if (reader.ReadString().Equals(ID_MODE_SCORE_SET))
            {
                levelData.survivalHighscoreSet = reader.ReadBoolean();
                if (reader.ReadString().Equals(ID_MODE_SCORE))
                {
                    levelData.survivalHighscore = reader.ReadInt32();
                }
            }
            // A missing end tag is only logged and reading goes on. A truncated stream makes
            // ReadString throw EndOfStreamException, which this method does not catch.
            if (!reader.ReadString().Equals(ID_MODE_END))
            {
                Debug.LogWarning("MISMATCH in Level Save Data File: levelID " + levelID + " - " + levelData.levelID + " - ModeEnd " + ID_MODE_END);
            }
        }
        else
        {
            Debug.LogWarning("MISMATCH in Level Save Data File: levelID " + levelID + " - " + levelData.levelID + " - ID_MODE " + ID_MODE);
        }

        if (!reader.ReadString().Equals(ID_SCORE_END))
        {
            Debug.LogWarning("MISMATCH in Level Save Data File: levelID " + levelID + " - " + levelData.levelID + " -  ScoresEnd " + ID_SCORE_END);
        }
    }

    public static void ReadUnlocked(LevelSaveData levelData, ref BinaryReader reader)
    {
        // The ID and index read here are used only in the warning text below; unlike in Read, they
        // are not compared with levelData or copied onto it.
        string levelID = reader.ReadString();
        int sceneIndex = reader.ReadInt32();

        // Mark as unlocked.
        if (reader.ReadString().Equals(ID_UNLOCKED))
        {
            // Read only when the ID_UNLOCKED tag matched; otherwise unlocked keeps its previous
            // value.
            levelData.unlocked = reader.ReadBoolean();
        }

        if (!reader.ReadString().Equals(ID_SCORE_END))
        {
            Debug.LogWarning("MISMATCH in Level Save Data File: levelID " + levelID + " - " + levelData.levelID + " -  ScoresEnd " + ID_SCORE_END);
        }
    }
}
