/*
 * A MonoBehaviour that gathers the sharing UI for Facebook and Twitter. This covers the game and
 * score tweet menus with their text meshes, coin text, button icons with active and disabled
 * materials, buttons and login toggles for each network, plus a coin reward amount (100 by
 * default) and an image path. Score sharing goes through the ScoreSharing delegate type, whose two
 * properties return ShareScoreOnFacebook and BeginScoreTweet as bound to this instance.
 */
using UnityEngine;

using System.Collections.Generic;

public class SocialNetworkSharing : MonoBehaviour {
	public int coinShareReward = 100;
	
	private bool facebookCoinsAwarded;
	private bool twitterCoinsAwarded;
	
	public UIMenu gameTweetMenu;
	public TextMesh gameTweetIntro;
	public TextMesh gameTweetGameTitle;
	public TextMesh gameTweetPlatform;
	public TextMesh gameTweetEnding;

	public UIMenu scoreTweetMenu;	
	public TextMesh scoreTweetIntro;
	public TextMesh scoreTweetScore;
	public TextMesh scoreTweetGame;
	public TextMesh scoreTweetMode;
	public TextMesh scoreTweetMission;

	public float spacing;
	public Transform messageParent;

	public string gameImagePath = "Sprites/share_menu_image";

	public TextMesh[] twitterCoinsText;
	public TextMesh[] facebookCoinsText;

	public Renderer[] twitterButtonIcon;
	public Renderer[] facebookButtonIcon;

	public Material twitterActive;
	public Material facebookActive;
	public Material twitterDisabled;
	public Material facebookDisabled;

	public UIElement[] twitterButton;
	public UIElement[] facebookButton;

	public Renderer[] twitterLoginToggle;
	public Renderer[] facebookLoginToggle;

	// IOS facebook sharing
	private List<string> facebookShareGameMessages;
	private List<string> facebookShareGameImages;

	private string iOSTwitterLink;
	private string iOSLink;
	
	private PersistantLevelDataManager levelData;
	
	// How a score goes out to one network: the Facebook share, or the score tweet menu for Twitter.
	public delegate void ScoreSharing (int score, GameModes mode, int levelIndex);
	
	/// <summary>
	/// Each read creates a new delegate bound to this instance, so two reads are different objects
	/// that still compare equal as delegates.
	/// </summary>
	public ScoreSharing facebookSharing {
		get { return ShareScoreOnFacebook; }
	}
	
	public ScoreSharing twitterSharing {
		get { return BeginScoreTweet; }
	}
	
	public void Start() {
	}
	
	private void OnLevelWasLoaded(int levelIndex) {
	}
	
	// Reset for the start/end of game
	public void ResetCoinRewards () {
	}
	
	public void AwardFacebookCoins () {
	}
	
	public void AwardTwitterCoins () {
	}
	
	private void SetGameText () {
	}
	
	public void BeginGameTweet () {
		// Not implemented - only  score tweets work right now
	}
	
	public void ShareGameOnTwitter () {
	}
	
	// Share to facebook
	private void ShareGameOnFacebook () {
	}
	
	private void SetScoreText (int score, GameModes mode, int levelIndex) {
	}
	
	/// <summary>
	/// Pushes scoreTweetMenu through UIMenuManager. The score, mode and level arguments match the
	/// ScoreSharing signature, which is what lets this method serve as twitterSharing.
	/// </summary>
	public void BeginScoreTweet (int score, GameModes mode, int levelIndex) {
		UIMenuManager.PushMenu(scoreTweetMenu);
	}
	
	private void ShareScoreOnTwitter () {
	}
	
	public void ShareScoreOnFacebook (int score, GameModes mode, int levelIndex) {
	}

	private void ShareAchievementOnTwitter () {
	}

	private void ShareAchievementOnFacebook () {
	}
	
	public void UpdateLoginToggles () {

	}
	
	public void UpdateFacebookLoginToggle () {
	}

	public void UpdateTwitterLoginToggle () {
	}

	public void ToggleFacebookLogin () {
	}

	public void ToggleTwitterLogin () {
	}
}
