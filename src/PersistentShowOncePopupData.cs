/*
 * Tracks the names of popups already shown, with inspector switches to always show them or to
 * delete the save data; saving, loading and deleting each take a player ID, a device ID and an
 * authenticated flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PersistentShowOncePopupData : MonoBehaviour 
{
    private const string ID_POPUPS_SHOWN = "ID_POPUPS_SHOWN";
	
	public bool alwaysShow;
	public bool deleteSaveData;	
	
	private List<string> popupsShown = new List<string>();
	
	public static PersistentShowOncePopupData PersistentDataSingleton;
	
	void Awake()
	{
		PersistentDataSingleton = this;
	}
	
	void Start()
	{
		if(deleteSaveData)
		{
			SaveGameManager.Trigger(DeleteSaveData, true);
		}
		
		SaveGameManager.Trigger(Load, false);
	}
	
	void OnDestroy()
	{
	}
	
	public void ResetData()
	{
		popupsShown.Clear();
	}

	public void DeleteSaveData(string playerID, string deviceID, bool playerIDAuthenticed)
	{
		PlayerPrefs.DeleteKey(ID_POPUPS_SHOWN);
	}

	// The shown popups are kept in PlayerPrefs as one '|' separated string.
	public void Save(string playerID, string deviceID, bool playerIDAuthenticed) 
	{
		PlayerPrefs.SetString(ID_POPUPS_SHOWN, string.Join("|", popupsShown.ToArray()));
	} 
	public void Load(string playerID, string deviceID, bool playerIDAuthenticed) 
	{
		popupsShown = new List<string>(PlayerPrefs.GetString(ID_POPUPS_SHOWN, "").Split(separator, StringSplitOptions.RemoveEmptyEntries));
	}
	
	//Public Methods
	public void MarkPopupAsShown(string popupName) 
	{
		if(!popupsShown.Contains(popupName))
		{
			popupsShown.Add(popupName);
			SaveGameManager.Trigger(Save, true);
		}
	}
	
	// Forgets every shown popup, here and in the save data.
	public void Clear()
	{
		ResetData();
		SaveGameManager.Trigger(DeleteSaveData, true);
	}
	
	char[] separator = {'|'};
}
