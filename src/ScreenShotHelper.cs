/*
 * Holds settings for screenshots: base capture resolutions, supersize factors, quality levels, UI
 * cameras, aspect-driven components, pause and realtime references, and capture state. It declares
 * no methods.
 */
using UnityEngine;

public class ScreenShotHelper : MonoBehaviour 
{
	[System.Serializable]
	public class Resolutions
	{
		public int width;
		public int height;
		
		public Resolutions(int _width, int _height)
		{
			width = _width;
			height = _height;
		}
	}
	
	public Resolutions[] baseCaputerResolutions;
	public int[] superSizes;
	public int[] qualitySettings;
	
	public Camera[] uiCameras;
	
	AspectToFOV[] cameraFovs;
	RotationFromAspect[] rotationAspects;
	PositionFromAspect[] positionAspects;
	
	public PauseGameControl pauseGameConroller;
	public DeltaRealtimeUpdater realTimeUpdater;
	
	int captured = 0;
	
	string folderName;
	string fullName;
	string noHudName;
	
	bool processing = false;
	
}
