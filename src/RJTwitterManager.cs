/*
 * A MonoBehaviour exposing static Twitter entry points: BeginTweet, which takes a menu, a message,
 * an image path and a coin-reward flag, login, logout, status updates with or without image bytes,
 * timeline and follower fetches, and requests built from a method type, a path and string
 * parameters. It keeps a static self reference, an RJTwitterPlatform object, and a pending tweet
 * menu, message and image path. It also holds flags for reward, tweeting on login, initialisation
 * and debug logging, and OnInitialised takes a platform object.
 */
using System.Collections.Generic;

using UnityEngine;

public class RJTwitterManager : MonoBehaviour
{
	private static RJTwitterManager twitterManager;
	
	private RJTwitterPlatform twitterInstance;
	
	private SocialNetworkSharing socialNetworSharing;

	private UIMenuManager uiMenuManager;
	
	private bool rewardOnComplete;
	
	private UIMenu tweetMessageMenu;
	/// <summary>
	/// tweetMessageMenu, tweetMessage and imagePath share their types with the first three
	/// BeginTweet arguments.
	/// </summary>
	private string tweetMessage;
	private string imagePath;

	private bool beginTweetWhenLoggedIn;
	
	private bool initialised = false;
	
	private bool debugLogging = true;
	
	public static void BeginTweet (UIMenu _tweetMessageMenu, string tweetMessage, string imagePath, bool coinsReward) {
	}
	
	public static void ShowLoginDialog () {
	}
	
	public static void Logout () {
	}
	
	public static void PostUpdate (string update) {
	}
	
	public static void PostUpdateWithImage (string update, byte[] image) {
	}

	public static void GetHomeTimeline () {
	}

	public static void GetFollowers () {
	}

	public static void PerformRequest (string methodType, string path, Dictionary<string, string> parameters) {
	}
	
	public static void Initialise () {
	}
	
	public void Awake() {
	}
	
	public void Start () {
	}
	
	public void OnEnable () {
	}
	
	public void OnDisable () {
	}
	
	public void InitialiseTwitter () {
	}
	
	public void OnTwitterLoggedIn (string username) {
	}
	
	public void OnTwitterLoggedOut () {
	}
	
	public void OnLoginFailed (string error) {
	}
	
	private void ResetTweetMessageCache() {
	}
	
	public void OnPostSuccessful () {
	}

	public void OnPostFailed () {
	}
	
	public void OnRequestSucceeded (System.Object response) {
	}
	
	public void OnRequestFailed (string error) {
	}

	public void OnInitialised (RJTwitterPlatform _twitterInstance) {
	}
	
	// Set up text for menu 
	private void ShowTweetMessageMenu () {
	}
}
