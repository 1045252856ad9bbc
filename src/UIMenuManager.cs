using UnityEngine;
using System;
using System.Collections.Generic;

// Keeps the stack of its child menus: the top one is shown. Transitions happen at once; events queued
// during them are sent on the next frame.
public class UIMenuManager : MonoBehaviour {
	public enum TransitionType {
		PUSH,
		POP
	}
	
	public enum TransitionOptions {
		None,
		InstantTransition,
		TransitionOnce
	}
	
	public UIMenu rootMenu;
	
	[HideInInspector]
	public UIMenu currentMenu;
	[HideInInspector]
	public UIMenu nextMenu;
	[HideInInspector]
	public bool transitionInProgress;
	[HideInInspector]
	public bool backButtonPressed;
	[HideInInspector]
	public bool queueEvents;
	
	public event Action onBackButton;
	
	private List<UIMenu> menuStack = new List<UIMenu>();
	private List<GameObject> eventTargets = new List<GameObject>();
	private List<string> eventMessages = new List<string>();
	
	public static void PushMenu(UIMenu menu) {
		menu.GetComponentInParent<UIMenuManager>().TransitionToMenu(menu, TransitionOptions.None);
	}
	
	private void Start() {
		foreach(UIMenu menu in GetComponentsInChildren<UIMenu>()) {
			if(menu != rootMenu) {
				menu.SetVisible(false);
			}
		}
		if(rootMenu != null) {
			SetRootMenu(rootMenu, true);
		}
	}
	
	private void Update() {
		if(queueEvents && !transitionInProgress) {
			for(int i = 0; i < eventTargets.Count; i++) {
				eventTargets[i].SendMessage(eventMessages[i], SendMessageOptions.DontRequireReceiver);
			}
			eventTargets.Clear();
			eventMessages.Clear();
			queueEvents = false;
		}
	}
	
	public UIMenu GetUIMenuByName(string menuName) {
		foreach(UIMenu menu in GetComponentsInChildren<UIMenu>(true)) {
			if(menu.name == menuName) {
				return menu;
			}
		}
		return null;
	}
	
	public void ShowMenu(UIMenu menu) {
		TransitionToMenu(menu, TransitionOptions.None);
	}
	
	// Pushes the menu over the current one.
	public void TransitionToMenu(UIMenu menu, TransitionOptions options) {
		transitionInProgress = true;
		nextMenu = menu;
		if(currentMenu != null && currentMenu != menu) {
			currentMenu.TransitionOff(TransitionType.PUSH);
		}
		menuStack.Remove(menu);
		menuStack.Add(menu);
		currentMenu = menu;
		transitionInProgress = false;
		menu.TransitionOn(TransitionType.PUSH);
	}
	
	// The menu becomes the only one on the stack.
	public void SetRootMenu(UIMenu menu, bool instant) {
		foreach(UIMenu stackedMenu in menuStack) {
			if(stackedMenu != menu) {
				stackedMenu.TransitionOff(TransitionType.POP);
			}
		}
		menuStack.Clear();
		currentMenu = null;
		TransitionToMenu(menu, TransitionOptions.InstantTransition);
	}
	
	// Pops the menus above the menu, or makes it the root when it is not on the stack.
	public void NavigateBackwardsTo(UIMenu menu) {
		if(!menuStack.Contains(menu)) {
			SetRootMenu(menu, true);
			return;
		}
		transitionInProgress = true;
		nextMenu = menu;
		while(menuStack[menuStack.Count - 1] != menu) {
			menuStack[menuStack.Count - 1].TransitionOff(TransitionType.POP);
			menuStack.RemoveAt(menuStack.Count - 1);
		}
		currentMenu = menu;
		transitionInProgress = false;
		menu.TransitionOn(TransitionType.POP);
	}
	
	// Back to the root menu.
	public void ResetMenus() {
		if(menuStack.Count > 0) {
			NavigateBackwardsTo(menuStack[0]);
		}
	}
	
	// The back button: the top menu is popped, then the listeners hear it.
	public void Back() {
		backButtonPressed = true;
		if(menuStack.Count > 1) {
			NavigateBackwardsTo(menuStack[menuStack.Count - 2]);
		}
		if(onBackButton != null) {
			onBackButton();
		}
	}
	
	public void QueueEvent(GameObject target, string message) {
		eventTargets.Add(target);
		eventMessages.Add(message);
		queueEvents = true;
	}
}
