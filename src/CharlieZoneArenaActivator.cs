using UnityEngine;
using System.Collections.Generic;

public class CharlieZoneArenaActivator : MonoBehaviour
{	
	private	CharlieZoneSet[]	charlieZoneSets;
	private	SetPieceTrigger[]		randomTriggers;
	
	private List< CharlieZoneSet > spawnZoneSetsList;
	private List< SetPieceTrigger > randomTriggerList;
	
	private CharlieZoneSet currentSet;
	
	private Collider triggerCollider;
	
	public string actionMessage;
	
	bool displayAcitonMessage;
	InfoMessage infoMessage;
	public float additionalMessageTime = 0.0f;
	
	private bool killedAll;
	
	public void OnTriggerEnter(Collider otherCollider)
	{
		if(!displayAcitonMessage)
		{
			if( actionMessage != string.Empty 
			||  actionMessage != "")
			{
				displayAcitonMessage = true;

				DifficultyMode mode = DifficultySettings.Instance.GetCurrentMode();
				GameMode gameMode;
				switch(mode)
				{
					case DifficultyMode.Easy:
						gameMode = GameMode.Easy;
						break;
					default:
					case DifficultyMode.Normal:
						gameMode = GameMode.Normal;
						break;
					case DifficultyMode.Hard:
						gameMode = GameMode.Hard;
				        break;
					case DifficultyMode.Veteran:
					case DifficultyMode.Elite:
						gameMode = GameMode.Hard;
						break;
				}
				
				string acheivementID = string.Format("RESKIN_{0}_{1}", gameMode, this.actionMessage);
				{
					Transform message = Overlay.UI_HUD.root.FindChild("InfoMessagePositionerCamera").FindChild("InfoMessagePositionerCentreScreen").FindChild("InfoMessagePositionerMessageBoxPlayAreaTopHalf");
					infoMessage = message.GetComponentInChildren<InfoMessage>();
					if(infoMessage != null)
					{
						infoMessage.displayTime += additionalMessageTime;
						infoMessage.Load(acheivementID, gameMode);
						infoMessage.AddListener(gameObject);
					}
				}
			}
			else
			{
				// Refresh time for backup after charlies beat this if ArenaActivator
				SaveGameManager.Trigger(SaveGameManager.onLevelEndedEvent, true);
			}
		}
	}
	
	public void OnTriggerExit(Collider otherCollider)
	{
		Deactivate();
	}
	
	private void Deactivate()
	{
		if(triggerCollider != null)
		{
			triggerCollider.enabled = false;
		}
		
		if(currentSet != null)
		{
			currentSet.Deactivate(triggerCollider);
			
			if(!killedAll)
			{
				currentSet.KillAllCharliesAndDeactivate();
			}
		}
		
		if(randomTriggers != null)
		{
			foreach(SetPieceTrigger sp in randomTriggers)
			{
				sp.Activate(false);
			}
			randomTriggerList.Clear();
		}
		
		killedAll = false;
		
		SpawnNewSet();
	}
	
	private void SpawnNewSet()
	{	
		if(spawnZoneSetsList.Count <= 0)
		{
			for(int i = 0; i < charlieZoneSets.Length; ++i)
			{
				spawnZoneSetsList.Add(charlieZoneSets[i]);
			}
		}
		
		while(spawnZoneSetsList.Count > 0)
		{
			// Get a random set
			int selectedSet = Random.Range(0, spawnZoneSetsList.Count);
			currentSet = spawnZoneSetsList[selectedSet];
			
			// find all triggers in set
			randomTriggers = currentSet.GetComponentsInChildren<SetPieceTrigger>();
			randomTriggerList.AddRange(randomTriggers);
			
			// Remove from the sets still to be spawned
			spawnZoneSetsList.RemoveAt(selectedSet);
		
			if(randomTriggerList.Count > 0)
			{
				break;
			}
		}
	
		if(spawnZoneSetsList.Count <= 0)
		{
			for(int i = 0; i < charlieZoneSets.Length; ++i)
			{
				spawnZoneSetsList.Add(charlieZoneSets[i]);
			}
		}
		
		if(randomTriggerList.Count <= 0)
		{
			Debug.LogError("Can't spawn Charlies, no Charlie zone set defined with spawn points");
			return;
		}
		
		currentSet.Spawn(triggerCollider);
		
		int spawnPoints = 2;
		if(DifficultySettings.Instance.GetCurrentMode() == DifficultyMode.Easy)
		{
			spawnPoints = 1;
		}
		
		for(int i = 0; i < spawnPoints && randomTriggerList.Count > 0; ++i)
		{
			int index = Random.Range(0, randomTriggerList.Count);
			randomTriggerList[index].Activate(true);
			randomTriggerList.RemoveAt(index);
		}

		triggerCollider.enabled = true;
	}
	
	void Update()
	{
#if UNITY_EDITOR && TESTING
		if( currentSet != null 
		&& triggerCollider.enabled == true
		&& Input.GetKeyDown(KeyCode.C))
		{
			Debug.LogException(new System.Exception("YOU CANNOT USE THIS CHEAT TO KILL CHARLIE, PRESS Z"));
		}
#endif
	}
	
	void Awake()
	{
		charlieZoneSets = GetComponentsInChildren<CharlieZoneSet>();
		
		spawnZoneSetsList = new List<CharlieZoneSet>();
		randomTriggerList = new List<SetPieceTrigger>();
		
		triggerCollider = GetComponent<Collider>();
	}
	public void KillAllCharlieAndDeactivate()
	{
		killedAll = true;
		
		currentSet.KillAllCharliesAndDeactivate();
	}
}
