/*
 * Declares serializable stat containers and SaveGameManager, a singleton that persists across
 * scenes and holds the current player and device IDs plus static save events. Callers subscribe
 * through RegistrationHelper, which skips duplicate subscriptions. Events are fired through
 * Trigger, which passes the IDs and the authenticated flag and can flush PlayerPrefs.
 * OnAuthenticationChanged stores the new player ID, reports the new and old IDs, then fires the
 * authentication-changed event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

// This class is the interface to our save data - load/save from this class
	[Serializable]
	public class Stat
	{
	}
	
	[Serializable]
	public class Stats
	{
		/// <summary>
		/// These are the top-level lists: general stats, per-level stats and tutorial usage.
		/// </summary>
		public List<Stat> stats = new List<Stat>();
		public List<LevelStats> gameModeStats = new List<LevelStats>();
		public List<TutorialStat> tutorialStats = new List<TutorialStat>();
	}
	
	[Serializable]
	public class LevelStats
	{
		public uint levelIndex = 0;
		public uint shotsFired = 0;
		public uint shotsHit = 0;
		public uint multiplier = 0;
		public uint longestCombo = 0;
		public uint bodyCount = 0;
		public uint score = 0;
		public int levelMedal = 0;
	}
	
	[Serializable]
	public class TutorialStat
	{
		public string tutorialID = string.Empty;
		public uint timesUsed = 0;
	}
	
	
	[Serializable]
	public class QuestProgress	
	{
		public string questID;
		public string questName;
		public int progress;
	}
	
public class SaveGameManager : MonoBehaviour
{	
	MD5.MD5 md5;
	
	/// <summary>
	/// Static, so Trigger can pass the IDs from static code without an instance.
	/// </summary>
	static string playerID;
	static string deviceID;
	public static string playerIDLegacy = null;
	
	static SaveGameManager instance;
	
	static bool authenticated;
	static bool debugSave;
	
	public static Action	<string, string> onPlayerIDChangedEvent;
	
	public static Action	<string, string, bool> onAwakeEvent;
	public static Action	<string, string, bool> onAuthenticationChangedEvent;
	public static Action	<string, string, bool> onLevelEndedEvent;
	public static Action	<string, string, bool> onAchievementCompletedEvent;
	public static Action	<string, string, bool> onRankIncreasedEvent;
	public static Action	<string, string, bool> onStoreItemPurchasedEvent;
	public static Action	<string, string, bool> onSaveStoreEvent;
	public static Dictionary<string, Action <string, string, bool>> onCloudSyncDocumentEvent;
	public static Dictionary<string, Action <string, string, bool>> onCloudSyncKeyValueEvent;
	
	bool eventsInitialised;
	
	public static void RegistrationHelper(ref Action <string, string> actionEvent, Action <string, string> action)
	{
		if(actionEvent == null)
		{
			actionEvent = action;
		}
		else
		{
			// Delegate equality compares method and target, so subscribing the same handler twice
			// leaves one entry in the invocation list.
			Delegate[] actionList = actionEvent.GetInvocationList();
			bool isSubscribed = false;
			
			foreach(Delegate thisAction in actionList)
			{
				if(thisAction == (Delegate)action)
				{
					isSubscribed = true;
					break;
				}
			}
			
			if(!isSubscribed)
			{
				actionEvent += action;
			}
		}
	}
	
	public static void RegistrationHelper(ref Dictionary<string, Action <string, string, bool>> actionEvents, string key, Action <string, string, bool> action)
	{
		if(actionEvents == null)
		{
			actionEvents = new Dictionary<string, Action <string, string, bool>>();
		}
		
		// The dictionary is created on first use, and a new key stores the action directly.
		if(!actionEvents.ContainsKey(key))
		{
			actionEvents.Add(key, action);
		}
		else
		{
			Action<string, string, bool> actionEvent = actionEvents[key];
			
			Delegate[] actionList = actionEvent.GetInvocationList();
			bool isSubscribed = false;
			
			foreach(Delegate thisAction in actionList)
			{
				if(thisAction == (Delegate)action)
				{
					isSubscribed = true;
					break;
				}
			}
			
			if(!isSubscribed)
			{
				// Delegates are immutable, and += builds a new one, so it has to be written back
				// into the dictionary or the subscription is lost.
				actionEvent += action;
				actionEvents[key] = actionEvent;
			}
		}
	}
	
	public static void RegistrationHelper(ref Action <string, string, bool> actionEvent, Action <string, string, bool> action)
	{
		if(actionEvent == null)
		{
			actionEvent = action;
		}
		else
		{
			Delegate[] actionList = actionEvent.GetInvocationList();
			bool isSubscribed = false;
			
			foreach(Delegate thisAction in actionList)
			{
				if(thisAction == (Delegate)action)
				{
					isSubscribed = true;
					break;
				}
			}
			
			if(!isSubscribed)
			{
				// actionEvent is passed by ref, so the combined delegate reaches the caller's
				// field.
				actionEvent += action;
			}
		}
	}
	
	public static void Trigger(Action<string, string, bool> action, bool writePlayerPrefs)
	{
		// disableTrigger on the live instance stops both the call and the PlayerPrefs flush; with
		// no instance, the event still fires.
		if(instance != null && instance.disableTrigger)
		{
			return;
		}
		
		// An event with no subscribers is null and is skipped, though the flush below can still
		// happen.
		if(action != null)
		{
			action(playerID, deviceID, authenticated);
		}
		
		if(writePlayerPrefs)
		{
			PlayerPrefs.Save();
		}
	}
	
	void OnApplicationQuit()
	{
	}
	
	void OnDestroy()
	{
	}
	
	public bool clearPlayerPrefsData = false;
	public bool disableTrigger = false;
	
	void Awake()
	{
		// The first instance survives scene loads; later copies destroy their own object and
		// return before doing anything else.
		if(instance == null)
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
		else
		{
			if(instance != this)
			{
				Destroy(gameObject);
				return;
			}
		}
	}
	
	void OnEnable()
	{
		// The object is registered as a listener only while it is enabled.
		PersistantGameCenterListener.AddListener(gameObject);
	}
	
	void OnDisable()
	{
		PersistantGameCenterListener.RemoveListener(gameObject);
	}

//*********************************************************************************************
#region iCloud syncing

	void OnEntitlementsMissing()
	{
	}
	
	void OnKeyValueStoreDidChange(ArrayList keys)
	{
	}
	
	void OnDocumentStoreUpdated(List<iCloudManager.iCloudDocument> documents)
	{
	}
	
#endregion
//*********************************************************************************************

	void OnAuthenticationChanged(string newPlayerIdentifier)
	{
		// The old ID is kept so subscribers can see both values.
		string oldPlayerID = playerID;
		playerID = newPlayerIdentifier;
		// A null or empty identifier means not authenticated.
		authenticated = !string.IsNullOrEmpty(newPlayerIdentifier);
		
		if(onPlayerIDChangedEvent != null)
		{
			onPlayerIDChangedEvent(playerID, oldPlayerID);
		}
		
		// This fires after playerID is updated, so subscribers receive the new ID.
		Trigger(onAuthenticationChangedEvent, true);
	}
}
