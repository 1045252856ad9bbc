using UnityEngine;

public class AccuracyCounter : MonoBehaviour {
	public StatCounter totalShots;
	public StatCounter totalHits;
	public StatCounter accuracy;
	public bool enableOver100PercentAccuracy = false;
	
	//Update accuracy stat.
	private void UpdateAccuracy(){
		if((totalShots.Count == 0 || totalHits.Count == 0) || (totalHits.Count > totalShots.Count && enableOver100PercentAccuracy == false)){
			accuracy.Count = 0;
		}
		else{
			float totalShots = (float)this.totalShots.Count;
			float totalHits = (float)this.totalHits.Count;
			float percentage = 100 - (totalHits / totalShots * 100);
			percentage = 100 - percentage;
			//Only increment if there is a change.
			//Otherwise causes issues with unlockables and in game display.
			if(Mathf.RoundToInt(percentage) != accuracy.Count){
				accuracy.Count = Mathf.RoundToInt(percentage);
			}
		}
	}
	
	//Add shot and update accuracy.
	public void AddShot(){
		totalShots.Increment();
		UpdateAccuracy();
	}
	
	//Add hit and update accuracy.
	public void AddHit(){
		totalHits.Increment();	
		UpdateAccuracy();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
