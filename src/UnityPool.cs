/*
 * Spawns copies of prefabs and takes them back. A copy taken back is deactivated and reused by the
 * next Spawn of its prefab. Destroy of a prefab takes back its live copies; Destroy of an object
 * not spawned here destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public static class UnityPool
{
	static Dictionary<GameObject, List<GameObject>> live = new Dictionary<GameObject, List<GameObject>>();
	static Dictionary<GameObject, List<GameObject>> free = new Dictionary<GameObject, List<GameObject>>();
	static Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();
	
	static List<GameObject> Copies(Dictionary<GameObject, List<GameObject>> copies, GameObject prefab)
	{
		List<GameObject> list;
		if(!copies.TryGetValue(prefab, out list))
		{
			list = new List<GameObject>();
			copies[prefab] = list;
		}
		return list;
	}
	
	public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation, Transform parent)
	{
		List<GameObject> pooled = Copies(free, prefab);
		GameObject copy = null;
		while(copy == null && pooled.Count > 0)
		{
			copy = pooled[pooled.Count - 1];
			pooled.RemoveAt(pooled.Count - 1);
		}
		
		if(copy == null)
		{
			copy = (GameObject)Object.Instantiate(prefab, position, rotation);
			prefabOf[copy] = prefab;
		}
		else
		{
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(true);
		}
		
		copy.transform.parent = parent;
		Copies(live, prefab).Add(copy);
		return copy;
	}
	
	public static void Destroy(GameObject target)
	{
		if(target == null)
		{
			return;
		}
		
		GameObject prefab;
		if(live.ContainsKey(target))
		{
			foreach(GameObject copy in live[target].ToArray())
			{
				Destroy(copy);
			}
		}
		else if(prefabOf.TryGetValue(target, out prefab))
		{
			live[prefab].Remove(target);
			target.SetActive(false);
			free[prefab].Add(target);
		}
		else
		{
			Object.Destroy(target);
		}
	}
}
