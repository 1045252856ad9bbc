/*
 * A MonoBehaviour that gathers the Facebook operations as static methods: login with an optional
 * permission array, token extension, logout, post dialogs taking a link, link name, image link and
 * caption, generic dialogs, and REST requests that take a string dictionary of parameters. It
 * keeps a static reference of its own type, a platform object, a SocialNetworkSharing reference
 * and a reward flag, and declares instance handlers for post and login outcomes.
 */
using System.Collections.Generic;

using UnityEngine;

public class RJFacebookManager : MonoBehaviour
{
	private bool rewardOnComplete;
	/// <summary>
	/// Typed as the platform interface, so it can hold either RJFacebookIOS or RJFacebookStub; both
	/// implement RJFacebookPlatform and take this manager in their constructor.
	/// </summary>
	private RJFacebookPlatform facebookInstance;
	
	private static RJFacebookManager facebookManager;
	
	private SocialNetworkSharing socialNetworSharing;
	
	// Static API functions
	
	public static void ShowLoginDialog () {
	}
	
	public static void ShowLoginDialog (string[] permissions) {
	}
	
	public static void ExtendAccessToken () {
	}
		
	public static void Logout () {
	}
	
	public static void ShowPostMessageDialog (){
	}
	
	public static void ShowPostMessageDialogWithOptions (string link, string linkName, string linkToImage, string caption) {
	}

	public static void ShowPostMessageDialogWithOptions (string link, string linkName, string linkToImage, string caption, bool reward) {
	}
	
	public static void ShowDialog (string dialogType, Dictionary<string, string> parameters) {
	}

	public static void RestRequest (string restMethod, string httpMethod, Dictionary<string, string> parameters) {
	}
	
	public static void Initialise () {
	}
	
	private void Awake() {
	}
	
	private void Start() {
	}
	
	public void OnEnable () {
	}
	
	public void OnDisable () {
	}
	
	private void InitialiseFacebook () {
	}
	
	public void OnFacebookPostCompleted () {
	}
	
	public void OnFacebookPostCompletedWithURL (string url) {
	}
	
	private void PostCanceled ()
	{
	}
	
	private void PostPublished ()
	{
	}
	
	public void OnFacebookPostNotCompleted () {
	}
	
	public void OnFacebookLoggedIn () {
	}
	
	public void OnFacebookLoggedFailed (string error) {
	}
	
	public void OnFacebookLoggedOut () {
	}
}
