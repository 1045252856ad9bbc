/*
 * Plays the checkpoint's spawn animation and flare effect when something enters its trigger. This
 * happens only if an animation node is set and the current level id is not earlier than the
 * checkpoint's shown id. The first time through, it also finds the HUD info box and loads a
 * message built from the difficulty and checkpointMessage, lengthened by messageDelay.
 */
using UnityEngine;
using StoreKit;

public class Checkpoint : MonoBehaviour
{	
	#region Variables

	public Animation animationNode = null;
	public AnimationClip spawnAnimation = null;
	
	//-- Effects
	public GameObject checkPointEffect;

	#endregion

	public string checkpointMessage;
	public float messageDelay;
	InfoMessage infoMessage;

	void Awake()
	{
	}
	
	void OnTriggerEnter()
	{
		//-- Play a flare effect
		if(animationNode)
		{
			StoreKit.Identifier levelCountID = TransactionManager.GetCurrentLevelId(false);
			
			StoreKit.Identifier checkpointShownID = LevelControl.Identifier(Tags.checkpoint, levelCountID.productIndex, levelCountID.chapterIndex);
			// The checkpoint id with its variable name set to shown is what the current level id
			// is compared against.
			checkpointShownID.variableName = "shown";
			if(!levelCountID.IsEarlierThan(checkpointShownID))
			{
				// Once an info box has been found the message is not loaded again; if none was
				// found, the next entry tries again.
				if(infoMessage == null)
				{
					ShowCheckpointMessage();
				}

				animationNode.playAutomatically = true;
				// Rewinds to the start at normal speed so every entry replays the whole clip.
				animationNode[spawnAnimation.name].time = 0.0f;
				animationNode[spawnAnimation.name].speed = 1.0f;
				animationNode.Play(spawnAnimation.name);
				
				Instantiate(checkPointEffect, transform.position, Quaternion.identity);
			}
		}
	}

	private void ShowCheckpointMessage()
	{
		GameObject infoMessageObject = GameObject.Find("UI_HUD/InfoMessagePositionerCamera/InfoMessagePositionerCentreScreen/InfoMessagePositionerMessageBoxPlayAreaTopHalf");
		if(infoMessageObject != null)
		{
			infoMessage = infoMessageObject.GetComponentInChildren<InfoMessage>();
			if(infoMessage != null)
			{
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
				
				// Hard with a checkpointMessage of X gives RESKIN_Hard_X.
				string acheivementID = string.Format("RESKIN_{0}_{1}", gameMode, checkpointMessage);
				
				infoMessage.displayTime += messageDelay;
				infoMessage.Load(acheivementID, gameMode);
				infoMessage.AddListener(gameObject);
			}
		}
	}
}
