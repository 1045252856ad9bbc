/*
 * Keeps the newest instance: Awake destroys any earlier one and claims the static slot, and
 * OnEnable destroys a stored instance that is not this one.
 */
using UnityEngine;

public class AudioControllerSingleton : MonoBehaviour
{
	static AudioControllerSingleton singletonInstance;
	
	void Awake()
	{
		if (singletonInstance != null)
		{
			singletonInstance.Destroy();
		}
		
		singletonInstance = this;
	}
	
	void OnEnable()
	{
		if (singletonInstance == null || singletonInstance == this)
		{
			singletonInstance = this;
		}
		else
		{
			singletonInstance.Destroy();
		}	
	}
}
