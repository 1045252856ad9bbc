/*
 * Keeps a UI element hidden and unclickable from Awake, then activates it exactly once: at Start
 * if activateAtStart is set, otherwise on the first frame the chosen clock passes delay seconds.
 */
using UnityEngine;

public class ActivateUIElement : MonoBehaviour {
	public bool activateAtStart;
	public float delay;
	public UIElement uiElement;
	public bool useGameTime;
	
	/// <summary>
	/// complete is what stops Update from activating again, and Start sets it so that an element
	/// shown at start is not re-activated after the delay.
	/// </summary>
	bool complete = false;
	
	void Awake () {
		uiElement.Activate(false);	
		uiElement.ActivateOnClick(false);
        uiElement.DeactivateOnClick(false);
	}
	
	void Start () {
		if(activateAtStart){
			complete = true;
			uiElement.Activate(true);
			uiElement.ActivateOnClick(true);
			uiElement.DeactivateOnClick(false);
		}
		
		if(uiElement == null){
			Debug.Log("Warning: UIElement not set for " + gameObject.name);	
		}
	}
	
	void Update () {
        float time = (useGameTime) ? Time.timeSinceLevelLoad : TimeControl.RealTimeControl.realtimeSinceStartup;

		if(complete == false && time > delay){
			complete = true;
			uiElement.Activate(true);
			uiElement.ActivateOnClick(true);
            uiElement.DeactivateOnClick(false);
		}
	}
}
