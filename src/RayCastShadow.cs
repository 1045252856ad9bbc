/*
 * Holds settings for a shadow placed by a raycast from an origin node; Awake and Update have empty
 * bodies.
 */
using UnityEngine;

public class RayCastShadow : MonoBehaviour 
{
	
	public float distanceAboveGround;
	
	public string shadowRayOriginNodeName;
	GameObject rayOriginNode;
	
	public LayerMask shadowHitLayers;
	
	public float maxDistance;
	
	public Renderer shadowRenderer;
	
	Ray ray;
	
	
	void Awake()
	{
	}
	
	void Update()
	{
	}
}
