/*
 * Routes score submission, ranking caching and achievement reporting between the game and two
 * helper objects, Leaderboards and Achievements, which Initialise creates from the inspector ID
 * maps. Static wrappers fetch the singleton through GetLeaderboardManager and call the matching
 * instance method, so callers need no reference. Submission, reporting and reset run only when the
 * leaderboards helper returns a non-empty player identifier and Application.isEditor is false.
 * Scores that come back are kept in playerRankings keyed by leaderboard ID, and the object is
 * registered with PersistantGameCenterListener for as long as it is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class LeaderboardManager : MonoBehaviour
{

    private static LeaderboardManager instance;

    public PersistantLevelDataManager levelData;

    private Leaderboards leaderboards;
    private Achievements achievements;

    /// <summary>
    /// One entry per leaderboard ID; the load callbacks below either rebuild it whole, replace one
    /// entry, or keep the higher of two scores.
    /// </summary>
    private Dictionary<string, LeaderboardScore> playerRankings = new Dictionary<string, LeaderboardScore>();
    public string rankingOfflineText;
    public string rankingNotRankedText;

    public IDMapStringString gameCenterLeaderboardIDs;
    public IDMapStringString steamLeaderboardIDs;
    public IDMapStringString gameCenterAchievementIDs;

    private bool debugLeaderboards;
    private bool debugAchievements;

    private bool initialised;

    public static LeaderboardManager GetLeaderboardManager()
    {
        if (instance == null)
        {
            instance = (LeaderboardManager)FindObjectOfType(typeof(LeaderboardManager));
        }

        return instance;
    }

    /// <summary>
    /// Static entry point that fetches the singleton and forwards to it, so the caller needs no
    /// reference to the manager.
    /// </summary>
    public static void SubmitOnlineScore(int levelIndex, GameModes gameMode)
    {
        LeaderboardManager.GetLeaderboardManager().SubmitOnlineScoreInternal(levelIndex, gameMode);
    }

    public void ResetAchievements()
    {
        ResetAchievementsInternal();
    }

    private void Awake()
    {
        debugLeaderboards = false;
        debugAchievements = false;

        // Both debug flags were just set to false, so this reduces to running Initialise once per
        // object, while initialised is still false.
        if (!initialised || debugLeaderboards || debugAchievements)
        {
            Initialise();
        }
    }

    public void Initialise()
    {
        leaderboards = new Leaderboards();
        achievements = new Achievements();

        // Both ID maps are passed by ref. The achievements helper is set up before the
        // leaderboards helper, which also receives this manager and the offline and not-ranked
        // ranking texts.
        achievements.Initialise(ref gameCenterAchievementIDs);
        leaderboards.Initialise(ref gameCenterLeaderboardIDs, ref steamLeaderboardIDs, this, rankingOfflineText, rankingNotRankedText, debugLeaderboards, debugAchievements);

        initialised = true;
    }

    private void OnEnable()
    {
        // Paired with the removal in OnDisable, so the listener registry holds this object only
        // while it is enabled.
        PersistantGameCenterListener.AddListener(gameObject);
    }

    private void OnDisable()
    {
        PersistantGameCenterListener.RemoveListener(gameObject);
    }

    private void OnApplicationPause(bool pause)
    {
        //Make sure we load the achievements after coming back from a pause incase we have completed any.
        if (pause == false)
        {
            // Only resuming (pause false) is handled; going into the background does nothing here.
            LeaderboardManager.RetrieveOnlineAchievementsForPlayer();
        }
    }
	
	private void OnApplicationQuit()
	{
        Debug.Log("OnApplicationQuit");
    }
	
    public void Authenticate()
    {
        leaderboards.Authenticate(this);
    }

    public void ViewLeaderboards()
    {
        leaderboards.ViewLeaderboards(this);
    }

    public void ViewLeaderboardsForCurrentLevel()
    {
        leaderboards.ViewLeaderboardsForCurrentLevel(this);
    }

    public void SubmitOnlineScoreInternal(int levelIndex, GameModes gameMode)
    {
        string currentPlayerIdentifier = leaderboards.GetCurrentPlayerIdentifier();

        // Both checks must pass. With an empty identifier, or when running in the editor, the
        // method returns without submitting or logging anything.
        if (currentPlayerIdentifier.Length > 0 && !Application.isEditor)
        {
            string leaderboardID = leaderboards.GetLeaderboardID(levelIndex, gameMode);

            if (leaderboardID.Length > 0)
            {
                int score = 0;

                // Each handled mode submits the saved high score for that level and mode. Any
                // other value, Timebomb among them, logs an error and returns before anything is
                // sent. For example, levelIndex 3 in Survival submits GetHighScore(3, Survival),
                // while Timebomb submits nothing.
                switch (gameMode)
                {
                    case GameModes.Classic:
                        {
                            score = levelData.GetHighScore(levelIndex, GameModes.Classic);
                        }
                        break;
                    case GameModes.Precision:
                        {
                            score = levelData.GetHighScore(levelIndex, GameModes.Precision);
                        }
                        break;
                    case GameModes.Arcade:
                        {
                            score = levelData.GetHighScore(levelIndex, GameModes.Arcade);
                        }
                        break;
                    case GameModes.Survival:
                        {
                            score = levelData.GetHighScore(levelIndex, GameModes.Survival);
                        }
                        break;
                    default:
                        {
                            Debug.LogError("SubmitOnlineScore - unknown game mode");
                            return;
                        }
                }

                leaderboards.SubmitLeaderboardScore(leaderboardID, score, LeaderboardManager.GetLeaderboardManager());
                // Re-requests the player's scores from the leaderboards helper straight after the
                // submission.
                RetrieveOnlineScoresForPlayer();
            }
            else
            {
                Debug.Log("No leaderboard ID for the level index: " + levelIndex);
            }
        }
    }

    public void OnScoresForPlayerLoaded(List<LeaderboardScore> leaderboardScores)
    {
        // Rebuilds the cache from scratch, so IDs absent from the new list drop out.
        // Dictionary.Add throws ArgumentException if the list holds the same leaderboard ID twice.
        playerRankings.Clear();

        for (int i = 0; i < leaderboardScores.Count; ++i)
        {
            playerRankings.Add(leaderboardScores[i].leaderBoardID, leaderboardScores[i]);
        }
    }

    public void OnScoreForPlayerLoaded(LeaderboardScore leaderboardScore)
    {
        LeaderboardScore score = new LeaderboardScore();

        // Removing and then adding makes the incoming score replace any cached one for that ID,
        // whatever its value.
        if (playerRankings.TryGetValue(leaderboardScore.leaderBoardID, out score))
        {
            playerRankings.Remove(leaderboardScore.leaderBoardID);
        }

        playerRankings.Add(leaderboardScore.leaderBoardID, leaderboardScore);
    }

    public void OnScoreForPlayerLoaded(string currentPlayer, LeaderboardScore leaderboardScore)
    {
        //Store locally for when we come back offline.            
        LeaderboardScore tempLeaderboardScore = new LeaderboardScore();
        playerRankings.TryGetValue(leaderboardScore.leaderBoardID, out tempLeaderboardScore);
        // Keeps only the higher score. With 500 cached, an incoming 450 leaves 500 in place, while
        // 600 replaces it; an equal score is not written.
        if (tempLeaderboardScore.score < leaderboardScore.score)
        {
            playerRankings[leaderboardScore.leaderBoardID] = leaderboardScore;
        }
    }

    public void RetrieveOnlineScoresForPlayer()
    {
        leaderboards.RetrieveOnlineScoresForPlayer(this);
    }

    public void RetrieveOnlineScoresForPlayer(int levelIndex, GameModes gameMode)
    {
        leaderboards.RetrieveOnlineScoresForPlayer(levelIndex, gameMode, this);
    }

    /// <summary>
    /// Any change of signed-in player reloads that player's achievements, whatever the new
    /// identifier is.
    /// </summary>
    private void OnAuthenticationChanged(string currentPlayerIdentifier)
    {
        RetrieveOnlineAchievementsForPlayer();
    }

    public static void RetrieveOnlineAchievementsForPlayer()
    {
        LeaderboardManager.GetLeaderboardManager().achievements.RetrieveOnlineAchievementsForPlayer();
    }

    public static void ReportAchievement(string achievementID, float completion, bool notification)
    {
        LeaderboardManager.GetLeaderboardManager().ReportAchievementInternal(achievementID, completion, notification);
    }

    private void ReportAchievementInternal(string achievementID, float completion, bool notification)
    {
        string currentPlayerIdentifier = leaderboards.GetCurrentPlayerIdentifier();

        // Same guard as score submission: an achievement is reported only with a non-empty player
        // identifier outside the editor, and otherwise the call is dropped silently.
        if (currentPlayerIdentifier.Length > 0 && !Application.isEditor)
        {
            achievements.ReportAchievement(achievementID, completion, notification);
        }
    }

    public void ViewAchievements()
    {
        achievements.ViewAchievements(this);
    }

    private void ResetAchievementsInternal()
    {
        string currentPlayerIdentifier = leaderboards.GetCurrentPlayerIdentifier();

        // Same identifier-and-editor guard as submission before asking the achievements helper to
        // reset.
        if (currentPlayerIdentifier.Length > 0 && !Application.isEditor)
        {
            // Only used for debugging this is why theres no message, where there should be notification of achievement reporting.
            achievements.Reset(this);
        }
    }
}
