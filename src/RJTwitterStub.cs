using System.Collections.Generic;

public class RJTwitterStub : RJTwitterPlatform
{
	private RJTwitterManager twitterManager;
	
	private bool loggedIn= false;
	
	public RJTwitterStub(RJTwitterManager _manager, string key1, string key2) {
		twitterManager = _manager;
		
#if IS_PURITY
		UPDPersistance.Initialise("Purity");
#elif IS_WOODBLOCK
		UPDPersistance.Initialise("Woodblock");
#elif IS_LANRIVIK
		UPDPersistance.Initialise("LanriVik");
#elif IS_STACKERS
		UPDPersistance.Initialise("Stackers");
#elif IS_FIREBALL
		UPDPersistance.Initialise("Fireball");
#elif IS_PRIRARIA
		UPDPersistance.Initialise("RJPriraRia");
#elif IS_BEATRIDERS
		UPDPersistance.Initialise("Beatriders");
#elif IS_JETPACKJOYRIDE
		UPDPersistance.Initialise("JetpackJoyride");
#else
		UPDPersistance.Initialise("GPH");
#endif
	}
	
	public void ShowLoginDialog () {
	}
	
	public void Logout () {
	}
	
	public void PostUpdate (string update) {
	}
	public void PostUpdateWithImage (string update, byte[] image, string imagePath) {
	}
	
	public void GetHomeTimeline () {
	}
	
	public void GetFollowers () {
	}
	
	public void PerformRequest (string methodType, string path, Dictionary<string, string> parameters) {
	}

	public void ShowTweetComposer (string update, string imagePath) {
	}

	public void OnEnable () {
	}

	// DISPOSE
	public void OnDisable () {
	}
}
