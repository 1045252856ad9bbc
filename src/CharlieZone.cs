/*
 * Runs the enemy sets under one zone in order. Awake caches the hero's movement, renames each
 * child CharlieSet after the zone, sorts non-resetable sets first and enables the first set.
 * OnCharlieTriggerEnter, called from CharlieZoneSet.Spawn, does three things: it shows or awards
 * the zone's message for the current difficulty, may skip an empty mystery set, and re-enables the
 * current set. OnCharlieTriggerExit, which CharlieSet calls when a set finishes, disables every
 * resetable set.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharlieZone : MonoBehaviour
{
	/// <summary>
	/// Index into charlieSets; only OnCharlieSetFinished moves it, always forward.
	/// </summary>
	private int currentSet;
	
	private List<CharlieSet> charlieSets;
	
	private PlayerMovement heroMovement;
	
	public string actionMessage;
	public Cover[] relateCoverObjects;
	
	public bool waitForPopupBeforeSpawn = false;
	public float additionalMessageTime = 0.0f;
	
	private bool displayAcitonMessage;
	InfoMessage infoMessage;
	
	void Awake()
	{
		heroMovement = GameObject.Find("Hero").GetComponent<PlayerMovement>();
		charlieSets = new List<CharlieSet>(GetComponentsInChildren<CharlieSet>(true /*Search through inactive things*/));
		
		UnityEngine.Debug.Log("Setting Charlie names " + gameObject.name);
		for(int i = 0; i < charlieSets.Count; ++i)
		{
			if(i == 0)
			{
				// The first set becomes Set_<zone> and later ones Set_<zone>_2, Set_<zone>_3 and
				// so on.
				charlieSets[i].gameObject.name = string.Format("Set_{0}", gameObject.name);
			}
			else
			{
				charlieSets[i].gameObject.name = string.Format("Set_{0}_{1}", gameObject.name, i + 1);
			}
		}
		
		// Sort the charlie sets for arcadey goodness
		charlieSets.Sort(byResetableSet);
		
		EnableCurrentSet();
	}
	
	/// <summary>
	/// false sorts before true, so non-resetable sets run first. List.Sort is not stable, so sets
	/// with equal flags may swap places.
	/// </summary>
	private static System.Comparison<CharlieSet> byResetableSet = delegate(CharlieSet lhs, CharlieSet rhs)
	{
		return lhs.resetableSet.CompareTo(rhs.resetableSet);
	};
	
	/// <summary>
	/// Moves to the next set, or disables the resetable sets once the last one is done.
	/// </summary>
	private void OnCharlieSetFinished()
	{
		++currentSet;
		
		if(currentSet >= charlieSets.Count)
		{
			OnCharlieTriggerExit();
		}
		else
		{
			EnableCurrentSet();
		}
	}
	
	public void OnCharlieTriggerEnter()
	{
		DifficultyMode mode = DifficultySettings.Instance.currentDifficulty;
		GameMode gameMode;
		// Veteran and Elite share Hard's messages; any difficulty not listed falls back to Normal.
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
		
		// An empty action message fires the level-ended save event instead of showing anything.
		if(actionMessage != string.Empty)
		{
			displayAcitonMessage = true;
			
			string acheivementID = string.Format("RESKIN_{0}_{1}", gameMode, this.actionMessage);
						
			// Either loads the message into the HUD info box and listens to it, or awards the
			// achievement at once.
			if(waitForPopupBeforeSpawn)
			{
				GameObject infoMessageObject = GameObject.Find("UI_HUD/InfoMessagePositionerCamera/InfoMessagePositionerCentreScreen/InfoMessagePositionerMessageBoxPlayAreaTopHalf");
				if(infoMessageObject != null)
				{
					infoMessage = infoMessageObject.GetComponentInChildren<InfoMessage>();
					if(infoMessage != null)
					{
						infoMessage.Load(acheivementID, gameMode);
						infoMessage.AddListener(gameObject);
					}
				}
			}
			else
			{
				AchievementControl.AwardAchievement(acheivementID);	
			}
		}
		else
		{
			// Refresh time for backup after charlies beat this if ArenaActivator
			SaveGameManager.Trigger(SaveGameManager.onLevelEndedEvent, true);
		}
		
		// Check for skippable sets
		if(string.Equals(gameObject.name, "Zone_Charlie"))
		{
			// In a zone named exactly Zone_Charlie, a current set whose name contains Mystery is
			// skipped when no object tagged charlie exists.
			if(charlieSets[currentSet].name.Contains("Mystery"))
			{
				if(!GameObject.FindWithTag(Tags.charlie))
				{
					OnCharlieSetFinished();
				}
			}
		}
		
		EnableCurrentSet();
	}
		
	private void EnableCurrentSet()
	{
		// Stops if Awake has not built the list yet or the index is past the last set.
		if(charlieSets == null || currentSet >= charlieSets.Count)
		{
			return;
		}

		// Enables the charlies, and disables any others that aren't resetable
		// We need to enable the reset set each time this Charlie Zone is activated
		charlieSets[currentSet].EnableCharlies();
	}
	
	public void OnCharlieTriggerExit()
	{
		foreach(CharlieSet charlieSet in charlieSets)
		{
			if(charlieSet.resetableSet)
			{
				charlieSet.DisableCharlies(true);
			}
		}
	}
	
	public void KillCharliesAndDeactivate()
	{
		foreach(CharlieSet charlieSet in charlieSets)
		{
			charlieSet.KillCharlies();
		}
	}
}
