/*
 * On Start, sets the screen to native width at a 16:9 height through AndroidResolutionControl.
 */
using UnityEngine;

public class AssetViewer : MonoBehaviour {

	public GameObject defaultAsset;
	
	int currentIndex = 0;
	
	bool newTouch = false;

	void Start()
	{
		AndroidResolutionControl.SetNativeResolution();
	}
	
	void NextAsset()
	{
	}
	
	void PreviousAsset()
	{
	}
	
	void Update()
	{
	}

}
