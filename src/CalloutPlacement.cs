using UnityEngine;

public class CalloutPlacement : MonoBehaviour
{
	public bool parentToCamera = false;
	public LookAtXYZ lookAtComponent;
	
	float maxZ, minZ;
	
    // Get the view bounds in view space
    float placementMin, placementMax;
	
	void Start()
	{
	}
}
