/*
 * Declares the callback Unity calls when a collider enters this object's trigger.
 */
using UnityEngine;

public class ChopperTrigger : MonoBehaviour
{
	void OnTriggerEnter(Collider otherCollider)
	{
	}
}
