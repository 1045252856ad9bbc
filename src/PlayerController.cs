/*
 * Passes the OnKill message on to the static onKill subscribers, with its game-over flag.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public static event System.Action<bool> onKill;
	
	void OnKill(bool gameOver)
	{
		if(onKill != null)
		{
			onKill(gameOver);
		}
	}
}
