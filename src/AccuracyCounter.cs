using UnityEngine;

public class AccuracyCounter : MonoBehaviour {
	public StatCounter totalShots;
	public StatCounter totalHits;
	public StatCounter accuracy;
	public bool enableOver100PercentAccuracy = false;
	
	//Update accuracy stat.
	private void UpdateAccuracy(){
		if((totalShots.counter == 0 || totalHits.counter == 0) || (totalHits.counter > totalShots.counter && enableOver100PercentAccuracy == false)){
			accuracy.counter = 0;
		}
		else{
			float totalShots = (float)this.totalShots.counter;
			float totalHits = (float)this.totalHits.counter;
			float percentage = 100 - (totalHits / totalShots * 100);
			percentage = 100 - percentage;
			//Only increment if there is a change.
			//Otherwise causes issues with unlockables and in game display.
			if(Mathf.RoundToInt(percentage) != accuracy.counter){
				accuracy.counter = Mathf.RoundToInt(percentage);
			}
		}
	}
	
	//Add shot and update accuracy.
	public void AddShot(){
		totalShots.IncrementCounter();
		UpdateAccuracy();
	}
	
	//Add hit and update accuracy.
	public void AddHit(){
		totalHits.IncrementCounter();	
		UpdateAccuracy();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
