using UnityEngine;
using System.Collections.Generic;

// One screen of a UIMenuManager (a child of it). Shown, its object is active and its scripts hear
// OnTransitionOn; hidden, they hear OnTransitionOff and the object goes inactive. Its arguments are
// for the scripts it shows; CallBacks is the callback its confirm button fires.
public class UIMenu : MonoBehaviour {
	public MessageCallback CallBacks;
	public Dictionary<string, object> arguments = new Dictionary<string, object>();
	
	public static void NavigateBackwardsTo(UIMenu menu) {
		menu.GetComponentInParent<UIMenuManager>().NavigateBackwardsTo(menu);
	}
	
	public void AddArgument(string argumentName, object argument) {
		arguments[argumentName] = argument;
	}
	
	public void ClearArguments() {
		arguments.Clear();
	}
	
	public void ShowMenu(UIMenuManager uiMenuManager, UIMenuManager.TransitionOptions options) {
		uiMenuManager.TransitionToMenu(this, options);
	}
	
	public void Show(bool instant) {
		TransitionOn(UIMenuManager.TransitionType.PUSH);
	}
	
	public void ForceActive() {
		Show(true);
	}
	
	public void SetActive(bool active) {
		gameObject.SetActive(active);
	}
	
	public void SetVisible(bool visible) {
		gameObject.SetActive(visible);
	}
	
	public void TransitionOn(UIMenuManager.TransitionType direction) {
		gameObject.SetActive(true);
		BroadcastMessage("OnTransitionOn", direction, SendMessageOptions.DontRequireReceiver);
	}
	
	public void TransitionOff(UIMenuManager.TransitionType direction) {
		BroadcastMessage("OnTransitionOff", direction, SendMessageOptions.DontRequireReceiver);
		gameObject.SetActive(false);
	}
}
