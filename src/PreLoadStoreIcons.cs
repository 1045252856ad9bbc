using UnityEngine;

public class PreLoadStoreIcons : MonoBehaviour, UISpawner.PostLoadMessage 
{
	void Awake()
	{
		UISpawner.RegisterPostLoad(this);
	}
		
	//	The OnPostLoad method is brought in through the PostLoadMessage interface.
	//	It is required to request the services of the UISpawner.
	//
	public void OnPostLoad()
	{
		if (UISpawner.IsUimFeatureOperational())
		{
			PreLoad();
		}
	}
	
	void PreLoad()
	{
		Switcher[] switchers = transform.GetComponentsInChildren<Switcher>(true);
		for(int idx = 0; idx < switchers.Length; idx++)
		{
			switchers[idx].TryGetComponent("UITexture").genericValue = switchers[idx].TryGetComponent("UITexture").genericValue + " ";
		}
	}
	
	
}
