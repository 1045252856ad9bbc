/*
 * Draws tracers through the shared tracer renderer whose name matches sharedTracerName on the
 * SharedRenderParent object.
 */
using UnityEngine;

public class BulletTracer : MonoBehaviour
{
	public string sharedTracerName = RendererSharedNames.SharedBulletTracer;
	SharedBulletTracer sharedTracer;
	
	bool intialised = false;
	
	public void SpawnTracer(BulletTracerAnchor startAnchor, Vector3 end, float timeSinceShot)
	{
		// With no anchor the start equals the end, giving a zero-length tracer.
		Vector3 start = end;
		
		if(startAnchor != null)
		{
			start = startAnchor.transform.position;
			
			startAnchor.AnchorActive = true;
		}
		
		SpawnTracer(start, end, timeSinceShot);
	}
	
	public void SpawnTracer(Vector3 start, Vector3 end, float timeSinceShot)
	{
		if(sharedTracer == null)
		{
			Initialise();
			// A call made before the renderer is found only retries the lookup, so that shot gets
			// no tracer.
			return;
		}
		
		sharedTracer.Spawn(transform, start, end, timeSinceShot);
	}
	
	void Awake()
	{
		if(sharedTracer == null)
		{
			Initialise();
			return;
		}
	}
	
	public void Initialise()
	{
		// Only a successful match sets the flag, so failed lookups are retried on later calls.
		if(intialised)
		{
			return;
		}
		
		GameObject serverObject = GameObject.Find(RendererSharedNames.SharedRenderParent);
		
		if(serverObject != null)
		{
			SharedRenderer[] sharedRenderers = serverObject.GetComponents<SharedRenderer>();
			
			foreach(SharedRenderer server in sharedRenderers)
			{
				if(server.SharedName == sharedTracerName)
				{
					// A matching name must belong to a SharedBulletTracer, or the cast throws.
					sharedTracer = (SharedBulletTracer)server;
					
					intialised = true;
					
					break;
				}
			}
		}
		else
		{
			Debug.LogError("ERROR: Could not find a SharedRenderParent in the scene! Is this a scene that contains shot tracers?.");
		}
	}
}
