using UnityEngine;

public class BulletTracerAnchor : MonoBehaviour
{
	bool achorActive = false;
	
	public bool AnchorActive
	{
		set
		{
			achorActive = value;
		}
	}
}
