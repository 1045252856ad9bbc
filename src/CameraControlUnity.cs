using UnityEngine;

// Allows a camera to be moved and rotated using one of several input gestures.
// - Mouse input
// - Single touch gesture
// - Multi-touch gesture
[AddComponentMenu("Camera-Control/Unity")]
public class CameraControlUnity : MonoBehaviour
{
	// Defines which combination of mouse button and keyboard modifiers will be
	// used to activate this type of control.
	[System.Serializable]
	public class Modifiers
	{
		public bool leftAlt;
		public bool leftControl;
		public bool leftShift;
	}
	
	// Defines a configuration for a mouse gesture.
	[System.Serializable]
	public class MouseControlConfiguration
	{
		public bool activate;
		
		public MouseButton mouseButton;
		public Modifiers modifiers;
		
		// The sensitivity used for scaling transformations in response to this gesture type.
		public float sensitivity;
	}
	
	// Defines a configuration for a mouse scroll gesture.
	[System.Serializable]
	public class MouseScrollConfiguration
	{
		public bool activate;
		
		public Modifiers modifiers;
		
		// The sensitivity used for scaling transformations in response to the scroll control gesture.
		public float sensitivity;
	}
	
	// Defines a configuration for a touch gesture.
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
	public MouseControlConfiguration roll;
	public MouseControlConfiguration verticalTranslation;
	public MouseControlConfiguration horizontalTranslation;
	public MouseControlConfiguration depthTranslation;
	
	public MouseScrollConfiguration scroll;
	
	public string mouseHorizontalAxisName;
	public string mouseVerticalAxisName;
	public string scrollAxisName;
	
	// Touch
	public TouchControlConfiguration yawTouch;
	public TouchControlConfiguration pitchTouch;
	public TouchControlConfiguration rollTouch;
	public TouchControlConfiguration verticalTranslationTouch;
	public TouchControlConfiguration horizontalTranslationTouch;
	public TouchControlConfiguration depthTranslationTouch;
	
	void MouseUpdate()
	{
	}
	
	void TouchUpdate()
	{
	}
	
	void LateUpdate()
	{
	}
}
