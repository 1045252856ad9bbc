/*
 * Any trigger entry starts the boulder rolling along local -x at boulderSpeed for good.
 */
using UnityEngine;

public class BoulderRoll : MonoBehaviour
{
	public float boulderSpeed;
	
	public bool rolling = false;
	
	void Update()
	{
		if(rolling)
			transform.Translate(-Vector3.right * boulderSpeed * Main.GetFramerateIndependentDeltaTime());
	}
	
	void OnTriggerEnter(Collider otherCollider)
	{
		rolling = true;
	}
}
