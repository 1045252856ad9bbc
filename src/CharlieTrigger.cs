/*
 * Declares the enter and exit callbacks Unity calls for this object's trigger collider.
 */
using UnityEngine;

public class CharlieTrigger : MonoBehaviour
{
	public void OnTriggerEnter(Collider otherCollider)
	{
	}
	
	public void OnTriggerExit(Collider otherCollider)
	{
	}
}
