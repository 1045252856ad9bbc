/*
 * Shared registry for objects that want sign-in events. AddListener, RemoveListener and the
 * listeners list are all static, so every caller shares one registry; LeaderboardManager adds
 * itself on enable and removes itself on disable.
 */
using UnityEngine;
using System.Collections.Generic;

public class PersistantGameCenterListener : MonoBehaviour 
{	
	private static PersistantGameCenterListener gameCenterListenerInstance = null;
	
	public static void AddListener(GameObject newListener)
    {
		if(listeners == null)
		{
			listeners = new List<GameObject>();
		}
		
		listeners.Add(newListener);
    }
	
	public static void RemoveListener(GameObject oldListener)
    {
		listeners.Remove(oldListener);
    }
	
	private bool firstAuthentication;
	private string currentPlayerIdentifier;
	 
	static bool debugLogging;
	
	void Awake() 
	{
	}

	void OnPlayerAuthenticated() 
	{
	}
	
	void OnPlayerAuthentionFailed(string error) 
	{
	}
	
	void OnPlayerLoggedOut() 
	{
	}
	 
	void OnEnable() 
	{
	}
	 
	void SetAutherisedPlayer(string newPlayerIdentifier) 
	{
	}
	
	
	void OnDisable() 
	{
	}
	
	void Start() 
	{
	}
	
	static List<GameObject> listeners;
}
