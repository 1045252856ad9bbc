using UnityEngine;

public class SleepOnStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		#if UNITY_IPHONE || UNITY_ANDROID || UNITY_BLACKBERRY || UNITY_WP8 || UNITY_METRO
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		#endif
		// Kill TwitterCoinAward
		PlayerPrefs.SetFloat("twitter_coins_awarded", 0);
		
		// Kill FacebookCoinAward
		PlayerPrefs.SetFloat("facebook_coins_awarded", 0);
	}
}
