/*
 * A MonoBehaviour that also implements UISpawner.PostLoadMessage. It holds a tag string
 * ("StartScreenChopper" by default), a chopper object, transition on and off clips, a transition
 * type and a reverse flag, and handles transitions on and off.
 */
using UnityEngine;

public class StartScreenChopperActivator : MonoBehaviour, UISpawner.PostLoadMessage {

	public string startScreenChopperTag = "StartScreenChopper";
	public AnimationClip transitionOnAnimation;
	public AnimationClip transitionOffAnimation;

	GameObject chopper;
	
	public UIMenuManager.TransitionType offOnTransition;
	public bool reverseOn;
	
	private void Awake() {
	}

	private void OnDestroy() {
	}

	public void OnPostLoad() {
	}
	
    private void OnTransitionOn(UIMenuManager.TransitionType direction) {
	}
	
	private void OnTransitionOff(UIMenuManager.TransitionType direction) {
	}
}
