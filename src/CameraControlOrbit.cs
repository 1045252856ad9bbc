using UnityEngine;

// Allows a camera to orbit around a focal point using one of several input gestures.
// - Mouse input
// - Single touch gesture
// - Multi-touch gesture
//
// The following input buttons are expected to be defined in the Unity
// project input settings:
// - Mouse X
// - Mouse Y
// - Mouse Scroll
[AddComponentMenu("Camera-Control/Orbit")]
public class CameraControlOrbit : MonoBehaviour
{
	// Defines which combination of mouse button and keyboard modifiers will be
	// used to activate this type of control. Will also specify how input configuration
	// data is exposed within the Inspector.
	[System.Serializable]
	public class Modifiers
	{
		public bool leftAlt;
		public bool leftControl;
		public bool leftShift;
	}
	
	// Defines a configuration for a mouse gesture. Instances will appear within
	// the Inspector to modify the input mechanism.
	[System.Serializable]
	public class MouseControlConfiguration
	{
		public bool activate;
		
		public MouseButton mouseButton;
		public Modifiers modifiers;
		
		// The sensitivity used for scaling transformations in response to this gesture type.
		public float sensitivity;
	}
	
	// Defines a configuration for a mouse scroll gesture. Instances will appear within
	// the Inspector to modify the input mechanism.
	[System.Serializable]
	public class MouseScrollConfiguration
	{
		public bool activate;
		
		public Modifiers modifiers;
		
		// The sensitivity used for scaling transformations in response to the scroll control gesture.
		public float sensitivity;
	}
	
	// Defines a configuration for a touch gesture. Instances will appear within
	// the Inspector to modify the input mechanism.
	[System.Serializable]
	public class TouchControlConfiguration
	{
		public bool activate;
		
		public GestureType gesture;
		public int touchCount;
		
		// The sensitivity used for scaling transformations in response to this gesture type.
		public float sensitivity;
	}
	
	public enum MouseButton { Left, Right, Middle, None };
	public enum GestureType { Invalid, Swipe, Pinch };
	
	// Mouse
	public MouseControlConfiguration yaw;
	public MouseControlConfiguration pitch;
	public MouseControlConfiguration depthTranslation;
	
	public MouseScrollConfiguration scroll;
	
	public string mouseHorizontalAxisName;
	public string mouseVerticalAxisName;
	public string scrollAxisName;
	
	// Touch
	public TouchControlConfiguration yawTouch;
	public TouchControlConfiguration pitchTouch;
	public TouchControlConfiguration depthTranslationTouch;
	
	void MouseUpdate()
	{
	}
	
	void TouchUpdate()
	{
	}		
	
	void Start()
	{
	}
	
	void LateUpdate()
	{
	}
}
