using UnityEngine;

public class PauseGameControl : MonoBehaviour {
	private int pauseCounter;
	private float timeScaleWhenPaused;
	
	// The time scale, or 1 while the game is stopped, for things that must not scale to nothing.
	public float GetNonZeroTimeScale {
		get { return Time.timeScale != 0.0f ? Time.timeScale : 1.0f; }
	}
		
	public bool IsPaused {
		get { return pauseCounter > 0; }
	}
		
	void Awake(){
		Unpause();
	}
	
	public void Pause(bool pause, bool pauseSound){
		if(pause){
			Pause(pauseSound);	
		}
		else{
			Unpause();	
		}
	}

	public void SetTimeScaleWhenPaused(float newTimeScaleWhenPaused) {
		timeScaleWhenPaused = newTimeScaleWhenPaused;
	}

	void Update() {
		if(pauseCounter < 0) {
			pauseCounter = 0;

			Unpause();
		}
	}

	void Pause(){
		Pause(false);
	}
	
	void Pause(bool pauseSound){
		pauseCounter++;
		
		if(pauseSound){
			AudioListener.pause = true;
		}
		
		if(timeScaleWhenPaused != 0.0f) {
			Time.timeScale = timeScaleWhenPaused;
			return;
		}

		if(GameSettings.timebombInProgress) {
			Time.timeScale = 0.5f;
			return;
		}
				
		Time.timeScale = 0.0f;
	}
	
	void Unpause(){
		//make sure we reset the pause counter to 0
		pauseCounter = 0;
			
		AudioListener.pause = false;
		Time.timeScale = 1.0f;
	}
}
