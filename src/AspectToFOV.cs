/*
 * Sets the camera's field of view and orthographic size from curves evaluated at width divided by
 * height, e.g. 1920x1080 evaluates at 1.78. It runs in the editor too; in play mode with
 * autoDisable it applies once in Start and removes itself, otherwise Update reapplies on each
 * aspect change.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class AspectToFOV : MonoBehaviour
{
	public AnimationCurve aspectToFOV;
	public AnimationCurve aspectToSize;
	
	private float lastAspect = -1;
	
	public bool autoDisable = true;
	
	public void SetValues()
	{
		float aspect = (float)(Screen.width) / (float)(Screen.height);
   	  	
		if(aspectToFOV != null)
		{   
			camera.fieldOfView = aspectToFOV.Evaluate(aspect);
		}
		
		if(aspectToSize != null)
		{
			camera.orthographicSize = aspectToSize.Evaluate(aspect);
		}
		
		lastAspect = aspect;
	}
	
	void Start()
	{
		SetValues();
		
		if(autoDisable && Application.isPlaying)
			DestroyImmediate(this);
	}
	
	void Update()
	{
		float aspect = (float)(Screen.width) / (float)(Screen.height);
		
		if(aspect != lastAspect)
		{
			SetValues();
		}
	}
}
