/*
 * Has handlers named after the four messages that PersistantDataSingleton sends with SendMessage,
 * plus helmet and kevlar equipment flags.
 */
using UnityEngine;

public class PersistantHeroData : MonoBehaviour 
{
	private bool persist;
	
	// Equipment Variables
	private bool hasHelmet;
	private bool hasKelar;
	
	// runtime variables
	bool roboKevlarActive;

	//Standard Unity3D Methods

	// Equipment Methods
	void OnRetainData()
	{
	}
	
	void OnRetainPowerupsOnlyData()
	{
	}
	
	void OnDoNotRetainData()
	{
	}
	
	void OnPersistData()
	{
	}
}
