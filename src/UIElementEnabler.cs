using UnityEngine;

// Brings its UI element on when an animation event (A_SlideOn) fires.
public class UIElementEnabler : MonoBehaviour {
	public UIElement uiElement;
	
	public void A_SlideOn(Object sender, string parameter) {
		uiElement.gameObject.SetActive(true);
		uiElement.Activate(true);
	}
}
