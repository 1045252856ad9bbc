/*
 * Sends the message functionName to every object in gameObjectTargets. SendMessage sends at once;
 * Invoke waits delay seconds first.
 */
using UnityEngine;

public class InvokerComponent : MonoBehaviour
{
	public GameObject[] gameObjectTargets;
	public string functionName;
	public float delay;
	
	public void Invoke()
	{
		if(delay > 0.0f)
		{
			Invoke("SendMessage", delay);
		}
		else
		{
			SendMessage();
		}
	}
	
	public void SendMessage()
	{
		foreach(GameObject target in gameObjectTargets)
		{
			target.SendMessage(functionName);
		}
	}
}
