/*
 * Start point for tracers; BulletTracer sets its write-only AnchorActive flag.
 */
using UnityEngine;

public class BulletTracerAnchor : MonoBehaviour
{
	bool achorActive = false;
	public GameObject[] bulletTracers;
	
	public bool AnchorActive
	{
		set
		{
			achorActive = value;
		}
	}
}
