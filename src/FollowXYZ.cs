/*
 * Keeps this object at its calibrated offset from target along the axes that are switched on:
 * at once when snap is set, otherwise easing by followSpeed. Disabling it, or StopFollowing, leaves
 * the object where it is; outsideStopped records that another script stopped it.
 */
using UnityEngine;

public class FollowXYZ : MonoBehaviour
{
	public GameObject target;
	public bool followX = true;
	public bool followY = true;
	public bool followZ = true;
	public bool snap = true;
	public float followSpeed = 5.0f;
	public bool outsideStopped = false;
	
	Vector3 offset;
	
	void Start()
	{
		PostLoadCalibration();
	}
	
	public void PostLoadCalibration()
	{
		if(target != null)
		{
			offset = transform.position - target.transform.position;
		}
	}
	
	void LateUpdate()
	{
		if(target == null)
		{
			return;
		}
		
		Vector3 goal = target.transform.position + offset;
		Vector3 position = transform.position;
		if(followX) position.x = goal.x;
		if(followY) position.y = goal.y;
		if(followZ) position.z = goal.z;
		
		transform.position = snap ? position : Vector3.Lerp(transform.position, position, Mathf.Clamp01(followSpeed * Time.deltaTime));
	}
	
	public void StopFollowing()
	{
		enabled = false;
	}
	
	public void StopFollowing(Vector3 stopPosition)
	{
		StopFollowing();
		transform.position = stopPosition;
	}
}
