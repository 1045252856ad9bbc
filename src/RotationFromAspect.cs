/*
 * Sets the local Euler angles from the aspect ratio, using overrideCamera's aspect when set, with
 * one curve per axis. In play mode Start applies them once and, with autoDisable, disables the
 * component. In the editor LateUpdate reapplies them whenever the aspect changes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RotationFromAspect : MonoBehaviour 
{

	public AnimationCurve aspectToX;
	public AnimationCurve aspectToY;
	public AnimationCurve aspectToZ;
	
	public bool autoDisable;
	
	float lastAspect;
	
	public Camera overrideCamera;
	
	bool valuesSet = false;
	
	public void SetValues()
	{
		float aspect = Screen.width / (float)Screen.height;
		
		if(overrideCamera != null)
		{
			aspect = overrideCamera.aspect;
		}
		
		transform.localEulerAngles = new Vector3(aspectToX.Evaluate(aspect), aspectToY.Evaluate(aspect), aspectToZ.Evaluate(aspect));
		valuesSet = true;
	}
	
	void Start()
	{
		if(Application.isPlaying)
		{
			SetValues();
			if(autoDisable)
			{
				enabled = false;
			}
			return;
		}
	}
	
	void LateUpdate()
	{
		// In play mode LateUpdate never applies values; without autoDisable it only returns on
		// each frame.
		if(Application.isPlaying)
		{
			if(autoDisable)
			{
				enabled = false;
			}
			return;
		}
		
		if(!valuesSet)
		{
			SetValues();
		}
		
		float aspect = Screen.width/(float)Screen.height;
		
		if(overrideCamera != null)
		{
			aspect = overrideCamera.aspect;
		}
		if(aspect != lastAspect)
		{
			SetValues();
		}
		
		lastAspect = aspect;
	}
}
