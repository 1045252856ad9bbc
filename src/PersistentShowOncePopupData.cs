/*
 * Tracks the names of popups already shown, with inspector switches to always show them or to
 * delete the save data; saving, loading and deleting each take a player ID, a device ID and an
 * authenticated flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class PersistentShowOncePopupData : MonoBehaviour 
{
    private const string ID_POPUPS_SHOWN = "ID_POPUPS_SHOWN";
	
	public bool alwaysShow;
	public bool deleteSaveData;	
	
	private List<string> popupsShown;
	
	void Start()
	{
	}
	
	void OnDestroy()
	{
	}
	
	public void ResetData()
	{
	}

	public void DeleteSaveData(string playerID, string deviceID, bool playerIDAuthenticed)
	{
	}

	public void Save(string playerID, string deviceID, bool playerIDAuthenticed) 
	{
	} 
	public void Load(string playerID, string deviceID, bool playerIDAuthenticed) 
	{
	}
	
	//Public Methods
	public void MarkPopupAsShown(string popupName) 
	{
	}
	
	char[] separator = {'|'};
}
