using UnityEngine;

public class ServicedGameObject
{
	// A service keeps no state, so one serves every id.
	static ServicedGameObject instance = new ServicedGameObject();
	
	public static ServicedGameObject GetServicedGameObject(TKSceneManager id)
	{
		return instance;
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
