/*
 * Runs the score tally screen. It holds the counters, text and blinker settings for score,
 * highscore and aggregate rank, and starts a coroutine named _TallyScore with argument 0. If the
 * menu deactivates while the object is active, tallySuspended is set and Update restarts the
 * coroutine once the object is active again. On transition on, it overwrites the current level's
 * stored targets and scores and saves a result for slot 2. The share methods pass the level or
 * aggregate score, game mode and level index to a sharing delegate.
 */
using catalogs;
using UnityEngine;

public partial class ScoreTally : MonoBehaviour {
    public float startTallyDelay = 1f;
    public float itemTallyTime = 1f;
    public float betweenItemTallyDelay = 1f;
    public float tallySpeed = 4f;
    public StatCounter scoreCounter;
    public StatCounter accuracyCounter;
    public ScoreCounter scoreCounterController;
    public MedalDisplay medalDisplay;
    PersistantLevelDataManager levelData;
    public TextMesh headingTop;
    public TextMesh headingBottom;
    int totalScore = 0;
    public FastDigits totalScoreGUI;
    int highscore = 1000;
    public TextMesh highscoreGUI;
    public BlinkerParameters highscoreBlinkerParameters;
    int aggregateScore = 0;
    public TextMesh aggregateNameGUI;
    public TextMesh aggregateScoreGUI;
    public BlinkerParameters aggregateScoreBlinkerParameters;
    int aggregateRank = 50;
    public TextMesh aggregateRankingGUI;
    public BlinkerParameters aggregateRankingBlinkerParameters;
    public AudioClip newHighScoreSound;
    public UIElement[] enableElements;
    public GameObject restartButton;
    public NotificationManager notificationManager;
    public SocialNetworkSharing socialNetworkSharing;
    public ReviewApp reviewApp;

    public GameObject mayhemCoinsBonus;
    public Transform mayhenCoinBonusSpawn;
    public Transform mayhenCoinsSpawn;
    public AudioClip coinsManySound;

	bool hurryTally = false;
	bool tallyGoing = false;
	bool coinsSpawned = false;
	
    int minMedals = 3;
	int animatiedScore = 0;
	
	bool tallySuspended = false;
	
	/// <summary>
	/// Being static, this flag outlives the object; transitioning off or loading a level clears it.
	/// </summary>
	public static bool suppressGameComplete = false;

	private void TallyScore(){
		StartCoroutine("_TallyScore", 0);
	}

	void OnMenuDeactivate() {
		if(gameObject.activeInHierarchy) {
			// Unity stops coroutines when their object is deactivated, and this flag is how Update
			// knows to start the tally over.
			tallySuspended = true;
		}

		RichPresenceController.Clear();
	}

	void OnTransitionOff(){
		suppressGameComplete = false;
	}
	
	void OnLevelWasLoaded(int levelIndex) {
		suppressGameComplete = false;
	}

	void OnTransitionOn(){
		//Reset data in case categories are locked.
		MedalType medalType;
		int targetScore;
		int currentScore;
		float percentComplete;
		int extraMedals;
		
		PersistantLevelDataManager dataManager = PersistantLevelDataManager.GetDataManager();
		
		//Score.
		PersistantLevelData levelInstance = dataManager.persistantLevelDataList[dataManager.currentLevelIndex];
		// Each time the screen comes on, score slot 0 gets a target of 2000 and accuracy slot 1 a
		// target of 20, with their last and best scores zeroed.
		levelInstance.targetScores[0] = 2000;
		levelInstance.lastScores[0] = 0;
		levelInstance.scores[0] = 0;
		
		//Accuracy.
		levelInstance.targetScores[1] = 20;
		levelInstance.lastScores[1] = 0;
		levelInstance.scores[1] = 0;
		
		//Bad end points.
		// Gems hotfix
		for(int i=2; i < 3; i++){
			levelInstance.targetScores[i] = 0;
			levelInstance.lastScores[i] = 0;
			levelInstance.scores[i] = 0;
			dataManager.CalcMedalInfo(i, out medalType, out targetScore, out currentScore, out percentComplete, out extraMedals);
			int mayhemCoins = dataManager.UnlockMayhemCoinsAward(i);
			dataManager.SaveLevelResult(i, targetScore+extraMedals, 0);
			dataManager.UnlockMayhemCoinsAward(i, mayhemCoins);
		}
	}
	
	void Update(){
		if(tallySuspended){
			if(gameObject.activeInHierarchy) {
				// Restarting by name begins the tally coroutine afresh with argument 0.
				StartCoroutine("_TallyScore", 0);
				tallySuspended = false;
			}
		}
	}

	// Hands the level's total score (or the aggregate) to a network's sharing.
	void ShareScoreOnSocialNetwork(SocialNetworkSharing.ScoreSharing sharing, bool shareAggregate)
	{
		PersistantLevelDataManager dataManager = PersistantLevelDataManager.GetDataManager();
		// The aggregate score is passed only when shareAggregate is true; both share buttons pass
		// false.
		sharing(shareAggregate ? aggregateScore : totalScore, PersistantGameModeManager.currentGameMode, dataManager.currentLevelIndex);
	}

	public void ShareScoreOnFacebook()
	{
		FTUEHintOverlay.forceHideAfterNumberOfPlayerDeaths.DisableForever(typeof(FTUEHintOverlay)); // stop showing overlay

		// Share this on Facebook
		this.ShareScoreOnSocialNetwork(socialNetworkSharing.facebookSharing, false);
	}
	
	public void ShareScoreOnTwitter()
	{
		FTUEHintOverlay.forceHideAfterNumberOfPlayerDeaths.DisableForever(typeof(FTUEHintOverlay)); // stop showing overlay

		// Share this on Twitter.
		this.ShareScoreOnSocialNetwork(socialNetworkSharing.twitterSharing, false);
	}
}
