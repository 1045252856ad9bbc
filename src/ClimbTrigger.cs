/*
 * Hands the hero to a hanging animation when it enters this trigger while activated. Entering
 * turns off the hero's character controller, health cube collisions and movement, then asks
 * PlayerAnimation to hang from attachPoint. FinishClimb is passed as the callback, and it turns
 * all three back on.
 */
using UnityEngine;

public class ClimbTrigger : MonoBehaviour
{
	public float blendToAttachPointTime	= 0.2f;
	
	public	Transform attachPoint;
	
	public	bool activated = true;
	GameObject heroObject;
	PlayerAnimation playerAnimation;
	PlayerMovement playerMovement;
	
	PlayerRollLanding playerRollLanding;
	
	void Awake()
	{
		heroObject = GameObject.Find("Hero");
		playerAnimation = heroObject.GetComponent<PlayerAnimation>();
	
		playerMovement = GameObject.Find("Hero").GetComponent<PlayerMovement>();
		playerRollLanding = playerMovement.GetComponent<PlayerRollLanding>();
	}
		
	void OnTriggerEnter(Collider collider)
	{
		if(!activated) return;
		
		heroObject.GetComponent<CharacterController>().enabled = false;
		
		// for the healthcube only, we disable its Rigidbody
		Transform healthTransform = heroObject.transform.FindChild("HealthCube");
		if(healthTransform != null && healthTransform.gameObject.rigidbody != null)
		{
			healthTransform.gameObject.rigidbody.detectCollisions = false;
		}
		
		heroObject.GetComponent<PlayerMovement>().enabled = false;	
		
		playerAnimation.HangingOff(attachPoint, blendToAttachPointTime, FinishClimb);
		
		// Holds off the next run for half a second; FinishClimb ends the hold by setting it to the
		// current time.
		playerMovement.nextRunStart = Time.time + 0.5f;
	}
	
	private void FinishClimb()
	{
		heroObject.GetComponent<CharacterController>().enabled = true;
		
		// for the healthcube only, we enable its Rigidbody
		Transform healthTransform = heroObject.transform.FindChild("HealthCube");
		if(healthTransform != null && healthTransform.gameObject.rigidbody != null)
		{
			healthTransform.gameObject.rigidbody.detectCollisions = true;
		}
		
		heroObject.GetComponent<PlayerMovement>().enabled = true;
		playerMovement.nextRunStart = Time.time;
	}
}
