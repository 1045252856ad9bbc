/*
 * Stores the object's world position once at Awake; later moves don't update CachedPosition.
 */
using UnityEngine;

public class PathNodeManager : MonoBehaviour
{
	public Vector3 CachedPosition;
	
	void Awake()
	{
		CachedPosition = transform.position;
	}
}
