using System.Collections.Generic;
using UnityEngine;

public class CachedUniqueTagObjectMap
{
	static bool preCached = false;

	static Dictionary<string, GameObject> cachedObjects;
	
	static string[] preCacheTags = null;
	
	public static void AquireCachedObjects()
	{
	}
	
	// The one object with this tag, looked up once and again only after it is destroyed.
	public static GameObject FindWithUniqueTag(string tag)
	{
		if (cachedObjects == null)
			cachedObjects = new Dictionary<string, GameObject>();
		
		GameObject found;
		if (!cachedObjects.TryGetValue(tag, out found) || found == null)
		{
			found = GameObject.FindWithTag(tag);
			cachedObjects[tag] = found;
		}
		return found;
	}
}
