/*
 * Per-level settings component filled in the inspector: level ID and display name, medal and
 * precision thresholds, mode flags, music and ambience clips, tally headings and mission location.
 * The scene index and the two leaderboard IDs are private and can only be filled through the
 * write-only SceneIndex property and the two Set methods.
 */
using UnityEngine;

public class LevelData : MonoBehaviour
{
    //Used to link this data to the scene and actual levelID
    private int sceneIndex;
    public string levelID;

    // Public visisble story name
    public string displayName;

    //Number of kills required for medal awards 1, 2 and 3
    public int[] medalAwardValues;

    //Number of kills required for precision award 1, 2 and 3
    public int[] precisionAwardValues;

    //Locks out arcade mode for this level
    public bool isInArcadeMode;

    /// Locks out time bomb mode for this level
    public bool isInTimebombMode;

    public bool isBriefing;

    public AudioClip themeMusicLoop;
    public AudioClip ambientSound;
    public float musicPlayTime;

    // Used to override the title strings from the mission achievements for certain levels.
    public string tallyScreenHeadingTop;
    public string tallyScreenHeadingBottom;

    public bool fadeOnStartIfDefaultTrackPlaying;

    private string chapterScoreLeaderboardID;
    private string levelScoreLeaderboardID;

    public MissionLocation missionLocation;

    //Properties
    public int SceneIndex
    {
        // Write-only: the scene index can be assigned from outside but not read back through this
        // property.
        set { sceneIndex = value; }
    }

    public void SetChapterScoreLeaderboardID(string leaderboardID)
    {
        chapterScoreLeaderboardID = leaderboardID;
    }

    public void SetLevelScoreLeaderboardID(string leaderboardID)
    {
        levelScoreLeaderboardID = leaderboardID;
    }

    //Public Methods
    public void Initialise()
    {
    }
}
