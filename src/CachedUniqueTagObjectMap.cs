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
}
