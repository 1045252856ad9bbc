using System;
using System.Collections;
using System.Collections.Generic;

public class RJTwitterIOS : RJTwitterPlatform
{
	
#if UNITY_IPHONE
	
	private RJTwitterManager twitterManager;
	
	private bool enabled = false;
	

	public RJTwitterIOS(RJTwitterManager manager, string consumerKey, string consumerSecret) {
		twitterManager = manager;
	}

	public void ShowLoginDialog () {

	}
	
	public void Logout () {

	}
	
	public void PostUpdate (string update) {
	}

	public void PostUpdateWithImage (string update, byte[] image, string imagePath) {
	}
	public void ShowTweetComposer (string update, string imagePath) {
	}

	public void GetHomeTimeline () {

	}

	public void GetFollowers () {

	}

	public void PerformRequest (string methodType, string path, Dictionary<string, string> parameters) {

	}
	public void OnEnable () {

	}

	// DISPOSE
	public void OnDisable () {

	}
	
	private void TwitterLogin () {

	}
	
	private void TwitterLoginFailed (string error) {

	}
	private void TwitterPost () {

	}

	private void TwitterPostFailed (string error) {

	}

	private void TwitterHomeTimelineFailed (string error) {

	}
	
	private void TwitterHomeTimelineReceived (ArrayList result) {

	}
	private void TwitterRequestDidFailEvent (string error) {

	}
	
	private void TwitterRequestDidFinishEvent (System.Object result) {

	}
	
#endif
}
