/*
 * Sends one analytics section event when a UI press or release matches eventTriggerWhen, named by
 * this object's tag, with value "0", eventDetail and section "Other"; None never matches.
 */
using UnityEngine;

public class AnalyticsButtonEventTrigger : MonoBehaviour
{
	public enum TriggerWhen
	{ 
		None,
		OnInputDown,
		OnInputUp
	}
	
	public TriggerWhen eventTriggerWhen = TriggerWhen.None;
	
	public string eventDetail = null;
	
	private void TriggerAnalyticsEvent()
	{
		AnalyticsManager.OnEventSection(gameObject.tag, "0", eventDetail, "Other");
	}
	
	private void AutomaticTrigger(TriggerWhen current)
	{
		if (eventTriggerWhen == current)
			TriggerAnalyticsEvent();
	}
	
	public void OnInputDown(UIElementInputData inputData)
	{
		AutomaticTrigger(TriggerWhen.OnInputDown);
	}
	
	public void OnInputUp(UIElementInputData inputData)
	{
		AutomaticTrigger(TriggerWhen.OnInputUp);
	}
}
