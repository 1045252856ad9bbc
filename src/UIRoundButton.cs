using UnityEngine;

// A round menu button; a locked one carries the menu of its locked message in messageCallbacks.
public class UIRoundButton : UIElement {
	public bool locked;
	public bool showGrayDisabledState = true;
	public Renderer disabledSprite;
	public UIMenu messageCallbacks;
	
	public override void Disable() {
		base.Disable();
		if(showGrayDisabledState) {
			disabledSprite.enabled = true;
		}
	}
}
