/*
 * Opens the review app's rate-it menu when TriggerPromptReview is called.
 */
using UnityEngine;

public class PromptReview : MonoBehaviour 
{
	public ReviewApp reviewAppInstance;
	
	public void TriggerPromptReview()
	{
		reviewAppInstance.ShowRateItPrompt();
	}
}
