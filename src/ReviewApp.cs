/*
 * Holds settings and state for a rate-this-app prompt, with PlayerPrefs key names and a save file
 * name as constants. ShowRateItPrompt is the only method with a body: it remembers the menu now
 * showing in returnMenu and switches the menu manager to rateItMenu with no transition. Awake
 * returns at once, and the other handlers have empty bodies.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

public class ReviewApp : MonoBehaviour 
{
	const string ID_LAST_VERSION = "ID_LAST_VERSION";
	const string ID_RATED_VERSIONS = "ID_RATED_VERSIONS";
	
	const string ID_RATE_STATE = "ID_RATE_STATE";
	
	const string ID_RATE_FIRST_HOUR = "ID_RATE_FIRST_HOUR";
	const string ID_RATE_LAST_PROMPTED_HOUR = "ID_RATE_LAST_PROMPTED_HOUR";
	
	const string ID_RATE_TOTAL_RUNS = "ID_RATE_TOTAL_RUNS";
	const string ID_RATE_LEVELS_COMPLETED = "ID_RATE_LEVELS_COMPLETED";
	const string ID_REVIEW_APP_END = "ID_REVIEW_APP_END";
		
	const string saveFileName = "review.save";
	
	public int minRunsToPrompt;

	public float minHoursToPrompt;
	
	public int levelsPlayedThreshold;
	
	public float hoursBetweenRatingReminder;
	
	public UIMenu rateItMenu;
	public UIMenuManager uiManager;
	
	/// <summary>
	/// The rating state: not yet rated, rated this version, remind me later, or never remind.
	/// </summary>
	enum RateState 
	{
		VersionNotYetRated, 
		RatedThisVersion, 
		RemindMeLater, 
		NeverRemindMe 
	}
	
	string lastVersion;
	
	List<string> ratedVersions;
	
	RateState rateState;
	
	float firstRanHour;
	
	float lastPromptedHour;
	
	int levelsCompletedSincePrompt;
	
	int totalRuns;
	
	DateTime launchDate;
	
	[SerializeField]
	bool testRate = false;
	
	UIMenu returnMenu;
	
	bool debugSave = true;
	
	ulong loadedCRC;
	
	bool loaded;
	
	void Awake()
	{
		return;
	}
	
	void OnDestroy()
	{
	}
	
	void Initialise()
	{
	}
	
	public void LevelCompleted()
	{
	}
	
	public void NeverPromptRateAgain()
	{
	}
	
	public void Rated()
	{
	}
	
	void TriggerAnalyticsEvent(string eventName, string eventDetail)
	{
	}
	
	public void RemindMeLater()
	{
	}
	
	public void ShowRateItPrompt()
	{
		// Read before the transition so that the menu that was showing is kept.
		returnMenu = uiManager.currentMenu;
		uiManager.TransitionToMenu(rateItMenu, UIMenuManager.TransitionOptions.None);
	}
	
	public void ReturnToMenu()
	{
	}
	
	public void RateItNow()
	{
	}
	
	public void Load(string playerID, string deviceID, bool playerIDAuthenticed)
	{
	}
	
	public void Save(string playerID, string deviceID, bool playerIDAuthenticed)
	{
	}
	
	public void DeleteSaveData(string playerID, string deviceID, bool playerIDAuthenticed)
	{
	}
}
