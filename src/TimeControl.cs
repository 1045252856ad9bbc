using UnityEngine;

// A clock for the UI; RealTimeControl runs on real time, whatever the game's time scale.
public class TimeControl {
	public static TimeControl RealTimeControl = new TimeControl();
	
	public float realtimeSinceStartup {
		get { return Time.realtimeSinceStartup; }
	}
}
