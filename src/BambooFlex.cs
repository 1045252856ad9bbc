/*
 * Plays a bend animation when the player pushes into the bamboo and a release animation when they
 * leave, counting only contacts whose normal z exceeds flexThreshold (0.35 by default).
 */
using UnityEngine;

public class BambooFlex : MonoBehaviour
{
	public Animation animationNode;
	public AnimationClip collisionEnterAnimation;
	public AnimationClip CollisionExitAnimation;
	
	bool flexing;
	
	public float flexThreshold = 0.35f;
	
	void OnCollisionEnter(Collision collision)
	{
		// While flexing, further entries are ignored until an exit or StopFlex clears the flag.
		if(flexing)
		{
			return;
		}
		
		if(collision.gameObject.layer != Layer.Player)
		{
			return;
		}
		
		foreach(ContactPoint contact in collision.contacts)
		{
			if(contact.normal.z > flexThreshold)
			{
				animationNode[collisionEnterAnimation.name].normalizedTime = 0f;
		
				animationNode.CrossFade(collisionEnterAnimation.name, 0.1f);
				
				flexing = true;
				
				break;
			}
		}
	}
	
	void OnCollisionStay(Collision collision)
	{
		if(collision.gameObject.layer != Layer.Player)
		{
			return;
		}
		
		foreach(ContactPoint contact in collision.contacts)
		{
			if(contact.normal.z > flexThreshold)
			{
				// Each frame of contact seeks the bend back to 20% of its length, holding the
				// bamboo near that pose while contact lasts.
				animationNode[collisionEnterAnimation.name].normalizedTime = 0.2f;
		
				animationNode.CrossFade(collisionEnterAnimation.name, 0.1f);
				
				break;
			}
		}
	}
	
	void OnCollisionExit(Collision collision)
	{
		// An exit only plays the release if an entry started a bend.
		if(collision.gameObject.layer != Layer.Player || flexing == false)
		{
			return;
		}
		
		animationNode[CollisionExitAnimation.name].normalizedTime = 0f;
		
		animationNode.CrossFade(CollisionExitAnimation.name, 0.1f);
		
		flexing = false;
	}
	
	void StopFlex()
	{
		flexing = false;
		animationNode.Stop();
	}
}
