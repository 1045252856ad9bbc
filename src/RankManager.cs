/*
 * Keeps the player's XP in PlayerPrefs under "ID_XP" and works out rank from the inspector
 * thresholds. The static getters read through the last RankManager to wake, so one must exist in
 * the scene. AddXP adds to the stored value, sends OnXPChanged to every registered listener object
 * and fires the rank-increased save event.
 */
using UnityEngine;
using System.Collections.Generic;
	
public class RankManager : MonoBehaviour
{	
	public	  float [] rankXPThresholds;
	public string[] rankDisplayNames;
	
	public Texture defaultTexture;
	
	StatCounter currentXP;

	//for ID purposes
	static int cachedXP = 0;
		
	/// <summary>
	/// Static, so objects can register before an instance wakes; entries that have become null are
	/// skipped when messages are sent.
	/// </summary>
	static List<GameObject> listeners;	
	
	static RankManager instance = null;
	
	public static void AddListener(GameObject listener)
	{
		if(listeners == null)
		{
			listeners = new List<GameObject>();
		}
		
		listeners.Add(listener);
	}
	
	public static void RemoveListener(GameObject listener)
	{
		if(listeners == null)
		{
			return;
		}
		
		listeners.Remove(listener);
	}
	
	void SendMessageToListeners(string message)
	{
		if(listeners != null)
		{
			foreach(GameObject listener in listeners)
			{
				if(listener != null)
				{
					listener.SendMessage(message, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	
	public static void AddXP(int newXP)
	{
		// cachedXP is only the default for when the key has never been written.
		PlayerPrefs.SetInt("ID_XP", PlayerPrefs.GetInt("ID_XP", cachedXP) + newXP);
		
		if(instance != null)
		{
			instance.SendMessageToListeners("OnXPChanged");
		}
		
		SaveGameManager.Trigger(SaveGameManager.onRankIncreasedEvent, true);
	}
	
	public static int GetXP()
	{
		return PlayerPrefs.GetInt("ID_XP", cachedXP);
	}
	
	// The rank is the last threshold the XP has reached; rank 0 below the second threshold.
	public static int GetRank()
	{
		int xp = GetXP();
		int rank = 0;
		
		// With thresholds {0, 100, 250} and 180 XP, the loop passes 100 and stops at 250, giving
		// rank 1; it never goes past the last index.
		while(rank + 1 < instance.rankXPThresholds.Length && xp >= instance.rankXPThresholds[rank + 1])
		{
			rank++;
		}
		
		return rank;
	}
	
	public static int GetXPOfCurrentRank()
	{
		// For the example above, this returns 100, the threshold of rank 1.
		return (int)instance.rankXPThresholds[GetRank()];
	}
	
	// XP between the current rank and the next one; 0 at the top rank.
	public static int GetRequiredXP()
	{
		int rank = GetRank();
		
		if(rank + 1 < instance.rankXPThresholds.Length)
		{
			// For rank 1 above, this is 250 - 100 = 150.
			return (int)(instance.rankXPThresholds[rank + 1] - instance.rankXPThresholds[rank]);
		}
		
		return 0;
	}
	
	public static string GetRankDisplayName(int rank)
	{
		// The rank indexes rankDisplayNames directly, so it needs one name per threshold.
		return instance.rankDisplayNames[rank];
	}
	
	public void OnAchievementDataLoaded()
	{
	}
		
	void Awake()
	{
		// The last RankManager to wake becomes the one the static methods read.
		instance = this;
		
		// Each achievement-completed event registers the rank handler again; RegistrationHelper
		// adds it only if no equal delegate is already subscribed.
		SaveGameManager.onAchievementCompletedEvent += (playerID, deviceID, playerIDAuthenticated) =>
		{
			SaveGameManager.RegistrationHelper(ref SaveGameManager.onRankIncreasedEvent, (string rankPlayerID, string rankDeviceID, bool rankPlayerIDAuthenticated) =>
			{
				// currentXP is never assigned, so the write is skipped rather than thrown on.
				if(currentXP != null)
					currentXP.SetCount(PlayerPrefs.GetInt("ID_XP", cachedXP));
			});
		};
	}
}
