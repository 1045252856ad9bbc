/*
 * An info message box on the HUD. Load shows the message of an id in the text child named infoText
 * for displayTime seconds; then, or on Recycle, it is cleared, displayTime is back to the box's own and
 * the listeners are sent OnInfoMessageFinished.
 */
using UnityEngine;
using System.Collections.Generic;

public class InfoMessage : MonoBehaviour
{
	public string infoText = "InfoText";
	public float displayTime = 3.0f;
	
	public string messageID;
	public GameMode gameMode;
	
	float timeLeft;
	float ownDisplayTime;
	List<GameObject> listeners = new List<GameObject>();
	
	void Awake()
	{
		ownDisplayTime = displayTime;
	}
	
	public void Load(string newMessageID, GameMode newGameMode)
	{
		messageID = newMessageID;
		gameMode = newGameMode;
		timeLeft = displayTime;
		SetText(messageID);
	}
	
	public void AddListener(GameObject listener)
	{
		listeners.Add(listener);
	}
	
	void Update()
	{
		if(messageID != null)
		{
			timeLeft -= Time.deltaTime;
			if(timeLeft <= 0.0f)
			{
				Recycle();
			}
		}
	}
	
	public void Recycle()
	{
		messageID = null;
		displayTime = ownDisplayTime;
		SetText(string.Empty);
		
		foreach(GameObject listener in listeners)
		{
			if(listener != null)
			{
				listener.SendMessage("OnInfoMessageFinished", SendMessageOptions.DontRequireReceiver);
			}
		}
		listeners.Clear();
	}
	
	void SetText(string text)
	{
		Transform textNode = transform.Find(infoText);
		if(textNode != null)
		{
			textNode.GetComponent<TextMesh>().text = text;
		}
	}
}
