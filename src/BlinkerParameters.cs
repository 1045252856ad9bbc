/*
 * Hides target renderers, plays a scale-up tween on the blinker object when a chosen event
 * happens, then shows the targets, can spawn an effect, and recycles. Start handles the Start and
 * OnTimeout triggers; player collisions, projectile shots, the timer coroutine and CustomTimeout
 * feed the others into OnBlinkEvent. When the tween completes, BlinkOver destroys a pooled blinker
 * or else the target renderers.
 */
using UnityEngine;
using System.Collections;

public class BlinkerParameters : MonoBehaviour
{
    public enum BlinkEvent
    {
        Start,
        OnCollisionEnter,
        OnTimeout,
        OnShot,
		OnBlinkEvent,
		OnCustomTimeout
    }

    public AnimationClip animationClip;
    public Renderer[] targets;
    public bool blinkOnStart = true;
    public bool recycleAfterBlink = true;
    public bool pooled = false;
	public bool multiBlink = true;
    public GameObject blinker;
    public bool startTargetsVisible = false;
	public bool spawnBlinkOverEffect = false;
	
	private bool blinkingStarted = false;
	
    public BlinkEvent startBlinkWhen = BlinkEvent.Start;
    public float timeout = 3.0f;
    public GameObject blinkOverEffect = null;
    public Transform effectSpawn = null;


    void Awake()
    {
        if (targets != null)
        {
            foreach (Renderer rend in targets)
            {
                rend.enabled = startTargetsVisible;
            }
        }
    }

    public void Start()
    {
        switch (startBlinkWhen)
        {
            case BlinkEvent.Start:
                if (blinkOnStart)
                {
                    // ScaleFrom grows the blinker from zero to its current scale over the clip's
                    // averageDuration, so only the clip's length is used; BlinkOver is named as a
                    // string, so renaming it breaks the completion callback.
                    iTween.ScaleFrom(blinker, animationClip.averageDuration, iTween.Hash(
                        "scale", Vector3.zero,
                        "onstart", true,
                        "oncomplete", "BlinkOver"));
                }
                break;

            // Nothing to start here; OnCollisionEnter below handles this trigger.
            case BlinkEvent.OnCollisionEnter:
                break;

            case BlinkEvent.OnTimeout:
                StartCoroutine(LifeTimer());
                break;
        }
    }

    private void OnBlinkEvent()
    {
		// The first event always blinks; later ones blink again only when multiBlink is set.
		if(blinkingStarted == false)
		{
			blinkingStarted = true;
			
			iTween.ScaleFrom(blinker, animationClip.averageDuration, iTween.Hash(
			    "scale", Vector3.zero,
			    "onstart", true,
			    "oncomplete", "BlinkOver"));
		}
		else if(multiBlink == true)
		{
			iTween.ScaleFrom(blinker, animationClip.averageDuration, iTween.Hash(
			    "scale", Vector3.zero,
			    "onstart", true,
			    "oncomplete", "BlinkOver"));
		}
    }
	
	void OnEndOfLevelAutoPool()
	{
		iTween.Stop(blinker);
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(startBlinkWhen == BlinkEvent.OnCollisionEnter && collision.gameObject.layer == Layer.Player)
		{
			OnBlinkEvent();
		}
	}
    
    void OnShot(Shootable.OnShotParameters shotParameters)
    {
		// Only projectile shots count, and only when the trigger is OnShot.
		if(shotParameters.shotType == Shootable.ShotType.Projectile)
		{
			if (startBlinkWhen == BlinkEvent.OnShot)
			{
			    OnBlinkEvent();
			}
		}
    }
	
	/// <summary>
	/// Resets target visibility on every call, but starts the timer only when the trigger is
	/// OnCustomTimeout.
	/// </summary>
	public void CustomTimeout()
	{
		if(targets != null)
		{
			foreach(Renderer rend in targets)
			{
			    rend.enabled = startTargetsVisible;
			}
		}
		
		if(startBlinkWhen == BlinkEvent.OnCustomTimeout)
		{
			StartCoroutine(LifeTimer());
		}
	}
    
    private void BlinkOver() 
    {
		if(targets != null)
		{
	        foreach (Renderer rend in targets)
	        {
	            rend.enabled = true;
	        }
		}
		
		// Setting an effect prefab turns spawning on, and effectSpawn must then be set.
		if(blinkOverEffect != null)
		{
			spawnBlinkOverEffect = true;
		}
		
		if(spawnBlinkOverEffect)
		{
			GameObject.Instantiate(blinkOverEffect, effectSpawn.position, effectSpawn.rotation);
		}
		
		if(recycleAfterBlink)
		{
	        // Pooled blinkers are destroyed whole; otherwise only the target renderers are
	        // destroyed.
	        if(pooled == true)
	        {
				if(blinker != null)
					blinker.Destroy();
			}
			else
			{
				Disable();
			}
	    }
    }
	
	private void Disable()
	{
		if(targets != null)
		{
			foreach(Renderer target in targets)
			{
				if(target != null)
					target.Destroy();
			}
		}
	}
	
	#region Timeout
	
    /// <summary>
    /// Waits timeout seconds (3 by default), then goes through OnBlinkEvent, so the multiBlink rule
    /// applies.
    /// </summary>
    private IEnumerator LifeTimer()
    {
        yield return new WaitForSeconds(timeout);
		
		OnBlinkEvent();
    }
    #endregion
}
