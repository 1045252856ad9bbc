/*
 * Sends an analytics event and a page view when a lifecycle, menu, input or store callback matches
 * the trigger chosen for each. The two triggers are checked independently, so one callback can
 * send both, and None never matches any callback.
 */
using UnityEngine;

public class AnalyticsEventTrigger : MonoBehaviour
{
	public enum TriggerWhen
	{ 
		None,
		OnStart,
		OnEnable,
		OnMenuTransitionOn,
		OnMenuTransitionOff,
		OnInputDown,
		OnInputUp,
		OnStoreItemPurchased,
		OnStoreItemSelected,
	}
	
	public TriggerWhen eventTriggerWhen = TriggerWhen.None;
	public TriggerWhen pageViewTriggerWhen = TriggerWhen.None;
	
	public string eventName = "0";
	private string eventValue = "1";
	public string eventDetail = "1";
	
	public string customParameter1 = null;
	
	public bool trackGamePhase = false;
	
	public bool trackEquippedItems = false;
	
	public void TriggerAnalyticsEvent()
	{
		if (trackEquippedItems)
		{
			PlayerEquipment equipment = PlayerEquipment.Instance;
			string helmetName = equipment.GetItemName(equipment.EquippedItem(PlayerEquipment.itemHelmet));
			string kevlarName = equipment.GetItemName(equipment.EquippedItem(PlayerEquipment.itemKevlar));
			string weaponName = equipment.GetItemName(equipment.EquippedItem(PlayerEquipment.itemWeapon));
			
			// Overwrites eventDetail for good, e.g. "Cap | Vest | Rifle", so later events and page
			// views reuse this text.
			eventDetail = helmetName + " | " + kevlarName + " | " + weaponName;
		}
		
		// The appended space is part of the sent value, so events and page views carry "1 ".
		AnalyticsManager.OnEventWithCustomParameter(eventName, eventValue + " ", eventDetail, customParameter1);
	}
	
	public void TriggerAnalyticsPageView()
	{
		AnalyticsManager.OnPageViewWithCustomParameter(eventValue + " ", eventDetail, customParameter1);
	}
	
	private void AutomaticTrigger(TriggerWhen current)
	{
		if (eventTriggerWhen == current)
		{
			TriggerAnalyticsEvent();
		}
		
		if (pageViewTriggerWhen == current)
		{
			TriggerAnalyticsPageView();
		}
	}
	
	private void Start()
	{
		AutomaticTrigger(TriggerWhen.OnStart);
	}

	private void OnTransitionOn(UIMenuManager.TransitionType transitionType)
	{
		// Only a POP transition counts as the menu coming on.
		if(transitionType == UIMenuManager.TransitionType.POP)
		{
			AutomaticTrigger(TriggerWhen.OnMenuTransitionOn);
		}
	}
	
	private void OnTransitionOff(UIMenuManager.TransitionType transitionType)
	{
		// Only a PUSH transition counts as the menu going off.
		if(transitionType == UIMenuManager.TransitionType.PUSH)
		{
			AutomaticTrigger(TriggerWhen.OnMenuTransitionOff);
		}
	}
	
	public void OnInputDown(UIElementInputData inputData)
	{
		AutomaticTrigger(TriggerWhen.OnInputDown);
	}
	
	public void OnInputUp(UIElementInputData inputData)
	{
		AutomaticTrigger(TriggerWhen.OnInputUp);
	}
	
	public void OnStoreItemPurchased(StoreItem storeItem)
	{
		AutomaticTrigger(TriggerWhen.OnStoreItemPurchased);
	}
	
	public void OnStoreItemSelected(StoreItem storeItem)
	{
		AutomaticTrigger(TriggerWhen.OnStoreItemSelected);
	}
}
