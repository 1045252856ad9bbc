/*
 * Pairs each stage of collision and trigger callbacks (enter, stay and exit) with an invoker
 * component, alongside a public activated flag and an Activate method.
 */
using UnityEngine;

public class CollisionTriggeredInvoke : MonoBehaviour
{
	public InvokerComponent onEnter;
	public InvokerComponent onStay;
	public InvokerComponent onExit;
	public bool activated;
	
	public void Activate(bool activate)
	{
	}
	
	void OnCollisionEnter(Collision collision)
	{
	}
	
	void OnTriggerEnter(Collider collider)
	{
	}
	
	void OnCollisionStay(Collision collision)
	{
	}
	
	void OnTriggerStay(Collider collider)
	{
	}
	
	void OnCollisionExit(Collision collision)
	{
	}
	
	void OnTriggerExit(Collider collider)
	{
	}
}
