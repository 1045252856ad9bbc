/*
 * Holds cover data: its animations, an invoker for when it is disabled, the object inside, a count
 * of active zones, a disable delay and an optional timer, with entry, exit and zone callbacks.
 */
using UnityEngine;

public class Cover : MonoBehaviour
{
	public PlayerAnimationSet coverAnimations;
	public InvokerComponent onCoverDisabled;
	private GameObject objectInCover;
	private int activeZones;
	public float coverDisabledDelay;
	public bool enableCoverTimer;
	public float coverTimer;
	
	private void CoverEnter(GameObject subject)
	{
	}
	
	private void CoverExit(GameObject subject)
	{
	}
	
	void OnTriggerEnter(Collider otherCollider)
	{
	}
	
	void OnTriggerExit(Collider otherCollider)
	{
	}
	
	void OnCollisionEnter(Collision collision)
	{
	}
	
	void OnCollisionExit(Collision collision)
	{
	}
	
	public void RemoveZone()
	{
	}
	
	public void AddZone()
	{
	}
	
	public void Disable()
	{
	}
}
