using UnityEngine;
using System.Collections.Generic;

public class ServicedGameObject
{
	static Dictionary<TKSceneManager, ServicedGameObject> services = new Dictionary<TKSceneManager, ServicedGameObject>();
	
	public static ServicedGameObject GetServicedGameObject(TKSceneManager id)
	{
		if(!services.ContainsKey(id))
		{
			services[id] = new ServicedGameObject();
		}
		return services[id];
	}
	
	public GameObject Spawn(GameObject prefab)
	{
		return (GameObject)Object.Instantiate(prefab);
	}
	
	public GameObject Spawn(Transform prefab, Vector3 position, Quaternion rotation)
	{
		return ((Transform)Object.Instantiate(prefab, position, rotation)).gameObject;
	}
}
