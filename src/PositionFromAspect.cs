/*
 * Sets the local position from the aspect ratio, using overrideCamera's aspect when it is set and
 * the screen's otherwise, with one curve per axis. For 1920x1080 the aspect is about 1.78, and
 * each curve is sampled there. In play mode this happens once in Start; in the editor LateUpdate
 * reapplies it whenever the aspect changes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PositionFromAspect : MonoBehaviour 
{

	public AnimationCurve aspectToX;
	public AnimationCurve aspectToY;
	public AnimationCurve aspectToZ;
	
	float lastAspect;
	
	public Camera overrideCamera;
	
	bool valuesSet = false;
	
	public void SetValues()
	{
		// The float cast matters: 1024/768 gives 1.333 rather than the integer 1.
		float aspect = Screen.width / (float)Screen.height;
		
		if(overrideCamera != null)
		{
			aspect = overrideCamera.aspect;
		}
		
		transform.localPosition = new Vector3(aspectToX.Evaluate(aspect), aspectToY.Evaluate(aspect), aspectToZ.Evaluate(aspect));
		valuesSet = true;
	}
	
	void Start()
	{
		if(Application.isPlaying)
		{
			SetValues();
		}
	}
	
	void LateUpdate()
	{
		if(Application.isPlaying)
		{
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
