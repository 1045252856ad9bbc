/*
 * Holds score and accuracy counters; its one method has an empty body.
 */
using UnityEngine;

public class SaveAndReportScore : MonoBehaviour 
{
	
	public StatCounter scoreCounter;
	public StatCounter accuracyCounter;	
	
	void SaveAndReportScoreForNonMedalModes()
	{
	}
}
