/*
 * On Start, clones the boulder at its own pose half the time; Random.Range(0, 2) gives 0 or 1.
 */
using UnityEngine;

public class BoulderChaseSetPiece : MonoBehaviour
{
	public GameObject boulder;
	
	void Start()
	{
		if( UnityEngine.Random.Range(0, 2) == 1 )
		{
			GameObject.Instantiate(boulder, boulder.transform.position, boulder.transform.rotation);
		}
	}
}
