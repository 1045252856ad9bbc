/*
 * A MonoBehaviour holding a static instance of its own type and two dictionaries from strings to
 * GameObjects, childMap and childTagMap.
 */
using UnityEngine;
using System.Collections.Generic;

public class SharedParticles : MonoBehaviour {

	private static SharedParticles sharedParticlesInstance;
	
	private Dictionary<string,GameObject> childMap;
	private Dictionary<string,GameObject> childTagMap;
	
	void Awake() {
	}
	
	void OnEnable() {
	}
}
