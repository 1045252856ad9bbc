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
		PlayerPrefs.SetInt("ID_XP", PlayerPrefs.GetInt("ID_XP", cachedXP) + newXP);
		
		SaveGameManager.Trigger(SaveGameManager.onRankIncreasedEvent, true);
	}
	
	public void OnAchievementDataLoaded()
	{
	}
		
	void Awake()
	{
		SaveGameManager.onAchievementCompletedEvent += (playerID, deviceID, writePlayerPrefs) =>
		{
			SaveGameManager.RegistrationHelper(ref SaveGameManager.onRankIncreasedEvent, (string arg3, string arg4, bool arg5) =>
			{
				currentXP.Write(PlayerPrefs.GetInt("ID_XP", cachedXP));
			});
		};
	}
}
