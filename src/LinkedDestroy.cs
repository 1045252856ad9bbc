/*
 * Destroying this object also removes each listed object through UnityPool.Destroy.
 */
using UnityEngine;

public class LinkedDestroy : MonoBehaviour 
{

	public GameObject[] objectsToDestroy;

	void OnDestroy()
	{
		for(int i = 0; i < objectsToDestroy.Length; i++) 
		{
			UnityPool.Destroy(objectsToDestroy[i]);
		}
	}
}
