/*
 * A MonoBehaviour with a static field of its own type and an Awake handler.
 */
using UnityEngine;

public class SocialNetworkSingleton : MonoBehaviour
{
	private static SocialNetworkSingleton instance;
	
	void Awake()
	{
	}
}
