using UnityEngine;
using InputHandling;

// A pressable piece of the UI, found by the UIElementManager of its UI camera through its 2D collider.
// A press that lands on it while it is active sends OnInputDown(input) to its object; the release
// sends OnInputUp(input).
public class UIElement : MonoBehaviour {
	public enum InputBehavior {
		Active,
		Passive
	}
	
	public InputBehavior inputBehavior = InputBehavior.Active;
	public UIElementInputData input = new UIElementInputData();
	// A toggle whose state this element passes its events through.
	public UIElement eventPassthrough;
	public bool mutuallyExclusive;
	public bool activatedDynamically;
	
	public bool activeState = true;
	public bool activateOnClick = true;
	public bool deactivateOnClick;
	public bool isVisible = true;
	
	[HideInInspector]
	public bool inputInitialized;
	[HideInInspector]
	public bool isDeactivating;
	[HideInInspector]
	public bool isHovered;
	
	private Camera cameraRef;
	
	public Collider2D elementCollider {
		get { return GetComponent<Collider2D>(); }
	}
	
	public void Activate(bool active) {
		activeState = active;
	}
	
	// The second argument of these is the instant-transition flag; elements have no transitions here.
	public void Activate(bool active, bool instant) {
		Activate(active);
	}
	
	public void ActivateOnClick(bool activate) {
		activateOnClick = activate;
	}
	
	public void ActivateOnClick(bool activate, bool instant) {
		ActivateOnClick(activate);
	}
	
	public void DeactivateOnClick(bool deactivate) {
		deactivateOnClick = deactivate;
	}
	
	public void Deactivate() {
		Deactivate(false);
	}
	
	public void Deactivate(bool instant) {
		activeState = false;
	}
	
	public virtual void Disable() {
		Deactivate(true);
	}
	
	public void Hide(bool instant) {
		isVisible = false;
		gameObject.SetActive(false);
	}
	
	public void DoublePress() {
		SendMessage("OnDoublePress", input, SendMessageOptions.DontRequireReceiver);
	}
	
	public Camera GetCameraRef() {
		return cameraRef;
	}
	
	public void SetCameraRef(Camera uiCamera) {
		cameraRef = uiCamera;
	}
	
	public void SetCameraRef(Camera[] uiCameras) {
		SetCameraRef(uiCameras[0]);
	}
	
	// Called by the UIElementManager while a pointer is over this element.
	public void MouseOver(InputData inputData, bool over) {
		isHovered = over;
		if(over && inputData.enabled && activeState && activateOnClick && !input.enabled) {
			input.enabled = true;
			SendMessage("OnInputDown", input, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	// The manager turns the collider off while the element is hovered; on release it comes back.
	private void LateUpdate() {
		if(!isHovered) {
			return;
		}
		if(input.enabled) {
			if(Controls.instance.IsPressed(input.inputType, input.inputControlFilter)) {
				return;
			}
			input.enabled = false;
			SendMessage("OnInputUp", input, SendMessageOptions.DontRequireReceiver);
			if(deactivateOnClick) {
				Deactivate();
			}
		}
		isHovered = false;
		elementCollider.enabled = true;
	}
}
