/*
 * Spawns its prefab at its own position and rotation on Awake. When disableCastShadows is set, it
 * turns off shadow casting on the clone's CharlieModel child, stopping early if that child or its
 * renderer is missing.
 */
using UnityEngine;

public class CharlieSpawner : MonoBehaviour {
	
	public	GameObject	charliePrefab;
	public	bool		disableCastShadows;
	
	void Awake()
	{
		GameObject newCharlie = Instantiate(charliePrefab, this.transform.position, this.transform.rotation) as GameObject;
		if(newCharlie == null) return;
		
		//Remove Zombei head clipping
		if(disableCastShadows)
		{
			Transform modelObject = newCharlie.transform.Find("CharlieModel");
			if(modelObject  == null || modelObject.gameObject == null) return;
			
			Renderer renderer = modelObject.gameObject.renderer;
			if(renderer == null) return;
			
			renderer.castShadows = false;
		}
	}

}
