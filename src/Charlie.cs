/*
 * A charlie's on-screen flags, plus its Health, which is looked up on every access.
 */
using UnityEngine;

public class Charlie : MonoBehaviour
{
	public bool onScreen;
	public bool enableOnScreen = true;
	
	public Health health
	{
		get { return GetComponent<Health>(); }
	}
}
