using System;
using System.Collections;
using System.Collections.Generic;

public class RJFacebookIOS : RJFacebookPlatform{

#if UNITY_IPHONE
	
	private RJFacebookManager facebookManager;
	private bool enabled = false;
	private Hashtable hashTable;
	
	private string[] keys = new string[10] {
		"message", 
		"action_type", 
		"description", 
		"source", 
		"callback_url", 
		"link", 
		"picture", 
		"name", 
		"caption", 
		"otherdata"
	};
	
	private bool debugLogging = true;
	
	public RJFacebookIOS(RJFacebookManager _manager, string appID) {
		facebookManager = _manager;
	}
	
	public void ShowLoginDialog() {
	}
	
	public void ShowLoginDialog (string[] permissions) {
	}
	
	public void ShowLoginDialog (string[] permissions, string url) {
	}
	
	public void ExtendAccessToken () {
	}
		
	public void Logout () {
	}
	
	public void ShowPostMessageDialog () {
	}
	
	public void ShowPostMessageDialogWithOptions (string link, string linkName, string linkToImage, string caption) {
	}
	
	public void ShowDialog (string dialogType, Dictionary<string, string> parameters) {
	}

	public void RestRequest (string restMethod, string httpMethod, Dictionary<string, string> parameters) {
	}
	
	public void OnEnable () {
	}

	// DISPOSE
	public void OnDisable () {
	}
	
	private void FacebookLogin () {
	}
	
	private void FacebookLoginFailed (string error) {
	}
	
	private void FacebookLogoutEvent () {
	}

	private void FacebookExtendTokenEvent (DateTime newExpiry) {
	}
	
	private void FacebookSessionInvalidatedEvent () {
	}

	private void FacebookDialogCompleted () {
	}
	
	void FacebookDialogCompletedWithUrl (String url)
	{
	}
	
	private void FacebookDialogDidNotComplete () {
	}
	
	private void FacebookDialogFailed (string error) {
	}
	
	private void FacebookCustomRequestReceived (object obj) {
	}
	
	private void FacebookCustomRequestFailed (string error) {
	}

#endif
}
