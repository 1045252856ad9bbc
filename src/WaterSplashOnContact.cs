//	COMPOSITION OF WATER OBJECTS
using UnityEngine;
using System.Collections.Generic;

public class WaterSplashOnContact : MonoBehaviour {
	
	public float minSplashInterval = 1.5f;
	public float minSplashSpeed = 5.0f;
	public float minRippleInterval = 0.5f;
	public GameObject splashEffect = null;
	public GameObject rippleEffect = null;
	
	/// <summary>
	/// Maps each collider inside the trigger to the time after which it may make its next ripple.
	/// An entry is added on enter and removed on exit.
	/// </summary>
	private Dictionary<Collider, float> canSpawnListTimer = new Dictionary<Collider, float>();

	void OnTriggerEnter(Collider otherCollider) {
		Rigidbody rigidbody = otherCollider.attachedRigidbody;
		// Only colliders with a rigidbody cause effects.
		if(rigidbody == null) return;
		if(!canSpawnListTimer.ContainsKey(otherCollider)) {
			// The first ripple waits minSplashInterval after entry: entering at 10 s allows one
			// after 11.5 s.
			canSpawnListTimer.Add(otherCollider, Time.time + minSplashInterval);
			Vector3 splashOrigin = otherCollider.transform.position;
			RaycastHit hit;
			// The ray starts 20 units above the object and runs 40 down, so it finds the surface
			// within 20 units above or below.
			if(Physics.Raycast(splashOrigin + (Vector3.up * 20), -Vector3.up, out hit, 40)) {
				if(rigidbody.velocity.magnitude > minSplashSpeed) {
	      			// Splashes need speed above minSplashSpeed and face along the velocity.
	      			GameObject splash = (GameObject)Instantiate(splashEffect, hit.point, Quaternion.LookRotation(rigidbody.velocity, Vector3.up));
				}					
			}
		}
	}
	
	void OnTriggerStay(Collider otherCollider) {
		Rigidbody rigidbody = otherCollider.attachedRigidbody;
		if(rigidbody == null) return;
		float cmpTime = 1000001.234f;
		if(canSpawnListTimer.TryGetValue(otherCollider, out cmpTime)) {
			if(cmpTime.Equals(1000001.234)) {
				Vector3 splashOrigin = otherCollider.transform.position;
				RaycastHit hit;
				if(Physics.Raycast(splashOrigin + (rigidbody.velocity.normalized * 2), -Vector3.up, out hit, 40)) {
		      		GameObject ripple = (GameObject) Instantiate(rippleEffect, hit.point, Quaternion.FromToRotation(Vector3.forward, otherCollider.transform.forward));
					ripple.transform.localScale = ripple.transform.localScale * ((rigidbody.velocity.magnitude * 0.8f) / minSplashSpeed);
				}
				canSpawnListTimer[otherCollider] = Time.time + minRippleInterval;
				return;
			} else if(Time.time > cmpTime) {
				canSpawnListTimer[otherCollider] = Time.time + minRippleInterval;
				Vector3 splashOrigin = otherCollider.transform.position;
				RaycastHit hit;
				// Casts from 2 units ahead along the motion, so the ripple appears in front of the
				// body.
				if(Physics.Raycast(splashOrigin + (rigidbody.velocity.normalized * 2), -Vector3.up, out hit, 40)) {
		      		GameObject ripple = (GameObject) Instantiate(rippleEffect, hit.point, Quaternion.FromToRotation(Vector3.forward, otherCollider.transform.forward));
					// Ripple size grows with speed: at 10 against a minSplashSpeed of 5, the scale
					// is multiplied by 1.6.
					ripple.transform.localScale = ripple.transform.localScale * ((rigidbody.velocity.magnitude * 0.8f) / minSplashSpeed);
				}
				return;
			}
		}
	}
	
	void OnTriggerExit(Collider otherCollider) {
		// Removing the entry lets the next entry splash again.
		if(canSpawnListTimer.ContainsKey(otherCollider))
			canSpawnListTimer.Remove(otherCollider);
	}
}
