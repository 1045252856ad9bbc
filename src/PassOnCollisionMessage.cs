/*
 * Forwards each collision it receives to every listener with SendMessage("OnCollisionEnter"); a
 * listener without that method makes SendMessage log an error.
 */
using UnityEngine;

public class PassOnCollisionMessage : MonoBehaviour 
{

	public GameObject[] listeners;
	
	void OnCollisionEnter(Collision collision)
    {
		if(listeners.Length > 0) 
		{
			foreach(GameObject listener in listeners)
			{
				listener.SendMessage("OnCollisionEnter", collision);
			}
		}
    }
}
