using UnityEngine;

public class SleepTimeoutOff : MonoBehaviour {

	private const int minDimTime = 120;
	
	private const int playingSleepTimeMin = 600;
	
	private int defaultSleepTimout;
	
	void Awake() {
		defaultSleepTimout = Screen.sleepTimeout;
		// 89 combines with the would sleep bit flag (0) to form 'SleepTimeout.NotSleeping' (89)
		// this stops screen sleep - only when a UI is on screen (plus a set amount of time)
		// because other wise the game runs forever without interaction the UI being the only point of interaction
		// we need to be able to differenciate beween UI on the screen and no interaction with the touchscreen UI
		// BB: http://livedocs.blackberry.com/en/developers/deliverables/25973/Preventing_the_device_from_locking_887554_11.jsp
		//	89 == 0b01011001
		//	bit mask as follows:
		//	7: unused, always 0
		//	6: SleepTimeout.NeverSleep
		//	5: SleepTimeout.SystemSetting
		//	4: NotSleeping.ShortDimTimeout
		//	3: NotSleeping.MediumDimTimeout
		//	2: NotSleeping.LongDimTimeout
		//	1: NotSleeping.ShortLockTimeout
		//	0: NotSleeping.MediumLockTimeout
	}
	
    private void OnTransitionOn(UIMenuManager.TransitionType direction) {
	}
	
	private void OnTransitionOff(UIMenuManager.TransitionType direction) {
	}
}
