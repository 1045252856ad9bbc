/*
 * Sets a group of renderers to targetsEnabled once the watched renderer has real bounds, then
 * turns itself off. Initialise collects the child renderers when blinkChildren is set; the
 * end-of-level pool message and Disable reapply the same state.
 */
using UnityEngine;

public class Blinker : MonoBehaviour
{
	public bool targetsEnabled = true;
	public Renderer[] targets;
	
	#region FEATURE: BLINK_CHILDREN
	public bool blinkChildren = true;
	#endregion
		
    /// <summary>
    /// Both are zero-size boxes at the origin; a renderer whose bounds equal them is treated as not
    /// yet placed.
    /// </summary>
    static Bounds fakeBounds = new Bounds(Vector3.zero, Vector3.zero);
    static Bounds noBounds = new Bounds(Vector3.zero, Vector3.zero);
    
	public void Initialise()
	{
		if ( blinkChildren )
	    {
			// Includes inactive children and this object's own renderer.
			targets = gameObject.GetComponentsInChildren<Renderer>(true);
		}
		
		if ( targets != null )
        {
			foreach ( Renderer target in targets )
			{
				if ( target != null )
				{
		    		target.enabled = targetsEnabled;
				}
			}
		}
		else
	    {
			if ( targetsEnabled )
				renderer.enabled = true;
			else
				renderer.enabled = false;
        }
	}

    void OnEndOfLevelAutoPool()
    {
		if(targets != null)
		{
			foreach(Renderer target in targets)
			{
				if(target != null)
				{
					target.enabled = targetsEnabled;
				}
			}
		}
	}

	public void Update()
	{
		if(renderer)
		{
			if((renderer.bounds != noBounds) && (renderer.bounds != fakeBounds))
			{
				if(targets != null)
				{
					foreach(Renderer target in targets)
						target.enabled = targetsEnabled;
				}
				
				enabled = false;
			}
		}
		else
		{
			if(targets != null)
			{
				foreach(Renderer target in targets)
				{
					// The first target with real bounds disables the component, but the loop still
					// applies the state to the other targets that have bounds.
					if((target.bounds != noBounds) && (target.bounds != fakeBounds))
					{
						target.enabled = targetsEnabled;
						enabled = false;
					}
				}
			}
		}
	}
	
	public void Disable()
	{
		enabled = false;
		
		if(targets != null)
		{
			foreach(Renderer target in targets)
			{
				if(target != null)
					target.enabled = targetsEnabled;
			}
		}
	}
}
