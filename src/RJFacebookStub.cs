/*
 * Implements RJFacebookPlatform with the same public members as RJFacebookIOS. Unlike that class,
 * whose body compiles only under UNITY_IPHONE, this one has a body on every build target.
 */
using System.Collections.Generic;

public class RJFacebookStub : RJFacebookPlatform {
	
	private RJFacebookManager facebookManager;
	
	private bool loggedIn = false;

	/// <summary>
	/// Only the manager is kept; appID is accepted but not stored.
	/// </summary>
	public RJFacebookStub(RJFacebookManager _manager, string appID) {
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
	
	public void ShowPostMessageDialog (){
	}
	
	public void ShowPostMessageDialogWithOptions (string link, string linkName, string linkToImage, string caption) {
	}
	
	public void ShowDialog (string dialogType, Dictionary<string, string> parameters) {
	}

	public void RestRequest (string restMethod, string httpMethod, Dictionary<string, string> parametersDic) {
	}
	
	public void OnEnable () {
	}

	// DISPOSE
	public void OnDisable () {
	}
}
