/*
 * Caches the persistent show-once popup data in Start, and ResetSaveData clears it.
 */
using UnityEngine;

public class ResetTutorials : MonoBehaviour 
{
	private PersistentShowOncePopupData persistentShowOncePopupData;
	
	void Start()
	{
		persistentShowOncePopupData = PersistentShowOncePopupData.PersistentDataSingleton;
	}
		
	public void ResetSaveData()
	{
		persistentShowOncePopupData.Clear();
	}
	
}
