using UnityEngine;
using System.Collections.Generic;
using InputHandling;

/// <summary>
/// Places the following behavior on any UI Camera. This manages all UI Interaction via colliders
/// </summary>
[RequireComponent(typeof(Camera))]
public class UIElementManager : MonoBehaviour {
 
	 //EXTERNAL INTERACTION: generally used by externals to deactivate UI elements 
    public static void DisableUIElement(UIElement element, bool instantTransition)
    {
        if (uiManagerInstance != null)
        {
            element.input.enabled = false;
            element.Deactivate(instantTransition);
            uiManagerInstance.hoverElements.Remove(element);
            uiManagerInstance.activeElements.Remove(element);
            if (element.elementCollider != null) element.elementCollider.enabled = false;
        }
    }
    //used to ignore (for system) events for a single update call
    public static void IgnoreUIElement(UIElement element, UIElementInputData input)
    {
        if (uiManagerInstance != null)
        {
            input.enabled = false;
            element.Deactivate();
            uiManagerInstance.hoverElements.Remove(element);
            uiManagerInstance.activeElements.Remove(element);
            uiManagerInstance.ignoreInputElements.Add(element);
            if (element.elementCollider != null) element.elementCollider.enabled = false;
        }
    }

	 //UI camera array
	public Camera[] uiCameras;
	 //unity tags assigned to each ui camera
	public string[] cameraTags;
	 //iterate through all UI elements, or stop at the first hit/element
	public bool multiTouchUI = true;
	 //if multi touch is disabled, warn the system if a non-UI-element was touched
	public bool warnOnNonUIHit = false;
	 //all available UI layers
	public LayerMask UILayers = new LayerMask();
	 //all disabled or removed UI layers (shouldn't be performing raycasts on it)
	public LayerMask disabledUILayer = new LayerMask();
	 //unity layers classified as UI
	public LayerMask[] priorityLayers;
	//priority of uiElements (layers)
	List<int> layerPriority = new List<int>();

	//print all sorts of debugging info onto the screen
	private static bool debugInstance = false;
	public bool debugActiveElement = false;

	//the ui manager this system will oversee (should be located in same game object)
	public UIMenuManager uiMenuManager = null;

	//WARNING - ignores single activation for the hover, collider, and enable input management
	public bool dontDetectInputOnTransition = false;

	void Awake()
	{
		uiManagerInstance = this;
        


		List<LayerMask> sortedUILayers = new List<LayerMask>();
		for (int l = 0; l < priorityLayers.Length; ++l)
		{
			sortedUILayers.Add(priorityLayers[l]);
		}
		//for all ui cameras, register the priority of each ui layer
		for (int j = 0; j < uiCameras.Length; ++j)
		{
			Camera currentCam = uiCameras[j];
			LayerMask camMask = currentCam.cullingMask;
			for (int k = 0; k < sortedUILayers.Count; ++k)
			{
				LayerMask layersToSortCheckMask = sortedUILayers[k];
				int layerIndex;
				for (layerIndex = 0; (layerIndex < 32) && !(layersToSortCheckMask.value == (1 << layerIndex)); layerIndex++) ;

			
				if ((camMask & (1 << layerIndex)) != 0 && (k < sortedUILayers.Count))
				{
					layerPriority.Add(layerIndex);
				} else
				{

					currentCam.cullingMask |= layersToSortCheckMask;
					cameraTags[j] += "." + k.ToString();
					layerPriority.Add(layerIndex);
				}
			}
		}
    
	}

	void OnEnable()
	{
		//get all elements on the child, but not their children
		GetUIElementChildren(this.gameObject.transform, ref scratchElements, false);
		for (int k = 0; k < scratchElements.Count; ++k)
		{
			scratchElements[k].SetCameraRef(uiCameras);
		}
	}

	
	//find all type UIElements on current, pass to childElements
	void GetUIElementChildren(UIElement current, ref List<UIElement> childElements)
	{
		GetUIElementChildren(current, ref childElements, true);
	}

	void GetUIElementChildren(UIElement current, ref List<UIElement> childElements, bool recursive)
	{
		UIElement childElement = current.GetComponent(typeof(UIElement)) as UIElement;
		
		if ( childElement != null && !childElements.Contains(childElement)) childElements.Add(childElement);

		if (recursive) GetUIElementChildren(current.transform, ref childElements, recursive);
		else GetUIElementChildren(current.transform, ref childElements, false);
	}

	void GetUIElementChildren(Transform current, ref List<UIElement> childElements)
	{
		GetUIElementChildren(current, ref childElements, true);
	}

	void GetUIElementChildren(Transform current, ref List<UIElement> childElements, bool recursive)
	{
		foreach ( Transform child in current )
		{
			UIElement childElement = child.GetComponent(typeof(UIElement)) as UIElement;

			if ( childElement != null && !childElements.Contains(childElement)) childElements.Add(childElement);

			if (recursive) GetUIElementChildren(child, ref childElements, recursive);
		}
	}
	//active element (activated elements and their active children)
	List<UIElement> activeElements = new List<UIElement>();
	List<UIElement> tempActiveElements = new List<UIElement>();
	//all availble ui element colliders
	List<UIElement> hoverElements = new List<UIElement>();
	List<UIElement> ignoreInputElements = new List<UIElement>();

	void ActiveElementUpdate(UIElement activeElement, InputData inputData)
	{
		if (!(dontDetectInputOnTransition && activeElement.isDeactivating))
		{
			if (activeElement.inputBehavior == UIElement.InputBehavior.Active)
				inputData.enabled = Controls.instance.IsPressed(activeElement.input.inputType, activeElement.input.inputControlFilter);
			else
			{
				if (Controls.instance.WasPressed(activeElement.input.inputType, activeElement.input.inputControlFilter))
				{
					if (activeElement.activatedDynamically)
					{
						DisableUIElement(activeElement, false);
						return;
					}
					else
					{
						activeElement.Disable();
					}
				}
				if (Controls.instance.WasDoubleTapped(activeElement.input.inputType, activeElement.input.inputControlFilter)) activeElement.DoublePress();
			}
		}
		//the element is a toggle passthough
		if (activeElement.eventPassthrough != null && activeElement.eventPassthrough.activeState == false)
		{
			//passthrough element is still registered in this cycle, deactivate active element
			UIElement passthroughElement = activeElement.eventPassthrough.GetComponent<UIElement>();
			if (passthroughElement != null && scratchElements.Contains(passthroughElement))
				activeElement.input.enabled = false;
		}
	}
	//available, reuseable list of ui manager elements
	List<UIElement> scratchElements = new List<UIElement>();
	List<UIElement> tempHoverElements = new List<UIElement>();

	private void HoverParentUIElements(UIElement element)
	{
		if (scratchElements.Contains(element))
		{
			tempHoverElements.Add(element);
			if (element.elementCollider.transform.parent != null)
			{
				UIElement parentElement = element.elementCollider.transform.parent.GetComponent<UIElement>();
				if (parentElement != null)
				{
					HoverParentUIElements(parentElement);
				}
			}
		}
	}

	
	private void ActivateElementCheck(List<UIElement> elements, InputData inputData)
	{
		foreach (UIElement activeElement in elements.ToArray())
		{
			if (activeElement.enabled == false) continue;
			if (ignoreInputElements.Contains(activeElement)) continue;

			if (activeElement.mutuallyExclusive == true) break;
		
			if (!activeElement.inputInitialized)
			{

				ActiveElementUpdate(activeElement, inputData);

				if (activeElement.input.enabled == true)
				{
					uiManagerInstance.activeElements.Add(activeElement);
					activeElement.inputInitialized = true;
				}
			}
		}

	}
	void ActivateElementCheck(InputData inputData)
	{

		List<UIElement> inactive = new List<UIElement>();
		foreach (UIElement activeElement in activeElements.ToArray())
		{
			if (activeElement.enabled == false) continue;
			if (ignoreInputElements.Contains(activeElement)) continue;

			if (activeElement.mutuallyExclusive == true) break;

			ActiveElementUpdate(activeElement, inputData);

			if (activeElement.input.enabled == false)
			{
				if (activeElement.elementCollider != null) activeElement.elementCollider.enabled = true;
				inactive.Add(activeElement);
				activeElement.inputInitialized = false;
			}
		}

		for (int h = 0; h < inactive.Count; ++h)
		{
			uiManagerInstance.activeElements.Remove(inactive[h]);
		}
		inactive.Clear();
	}
	
	void HoverElementsUpdate(InputData hoverData)
	{
		tempHoverElements.Clear();
		foreach (UIElement element in hoverElements.ToArray())
		{
			ActiveElementUpdate(element, hoverData);
			HoverParentUIElements(element);
		}

		if (multiTouchUI)
		{
			for (int k = 0; k < tempHoverElements.Count; ++k)
			{
				UIElement hoverElement = tempHoverElements[k];
				if (!hoverElement.isHovered || (dontDetectInputOnTransition && hoverElement.isDeactivating == true))
				{
					hoverElement.MouseOver(hoverData, true);
				} else
				{
					hoverElement.MouseOver(hoverData, false);
					hoverElements.Remove(hoverElement);
				}
			}
		}
	}
	
	private static UIElementManager uiManagerInstance = null;

	//the manager itself tells whether the pointer is over a ui element
	UIElementManager dynamicInput { get { return this; } }

	bool IsPointerOverUIObject()
	{
		return hoverElements.Count > 0;
	}

	void Disable()
	{
		foreach (UIElement element in FindObjectsOfType(typeof(UIElement)) as UIElement[])
		{
            if ( element.elementCollider != null )
                element.elementCollider.enabled = false;
		}
	}
	void Enable()
	{
		uiManagerInstance = this;
	}
	
	//this is the main behavior,
	//it handles input and ui element "focus" properties
	void Update()
	{
        if (uiManagerInstance == null)
            uiManagerInstance = this;

		//find all hover elements
		Controls controls = Controls.instance;
		
		if ( controls == null )
		{
			return;
		}

		List<Vector2> lastNonUIHits = new List<Vector2>();

		hoverElements.Clear();

		for (int j = 0; j < uiCameras.Length; ++j)
		{
			Camera uiCamera = uiCameras[j];

			bool nonUIHit = false;

			for (int k = 0; k < priorityLayers.Length; ++k)
			{
				int cullingMask = 1 << layerPriority[k];
				if (!multiTouchUI) hoverElements.Clear();
                RaycastHit2D hit = Physics2D.Raycast(uiCamera.ScreenToWorldPoint(Controls.instance.ActivePosition()), Vector2.zero, 500, cullingMask);

				if (hit.collider != null)
				{

					UIElement element = hit.collider.gameObject.GetComponent(typeof(UIElement)) as UIElement;

					if (element == null)
					{
						if (warnOnNonUIHit)
						{
							Debug.Log("hit!");
							lastNonUIHits.Add(Controls.instance.MousePosition());
						}
						nonUIHit = true;
					} else
					{
						element.SetCameraRef(uiCamera);
						if ( element.elementCollider != null )
							element.elementCollider.enabled = false;
						hoverElements.Add(element);
					}
				}

				if (!multiTouchUI && (nonUIHit || !dynamicInput.IsPointerOverUIObject()))
					break;
			}

			if ( debugInstance )
			{
				Debug.DrawRay(
                    uiCamera.ScreenToWorldPoint(Controls.instance.ActivePosition()),
					Vector2.zero, Color.red);
			}
		}

		int[] players = {1,2};
		InputControlFilter icf = new InputControlFilter(players);
		
		foreach (InputData hoverData in controls.GetActiveDatas(InputType.All, icf))
		{
			ActivateElementCheck(hoverElements, hoverData);

			hoverData.hasBeenProcessed = true;
			HoverElementsUpdate(hoverData);
			ActivateElementCheck(hoverData);
		}
		ignoreInputElements.Clear();
		
		
		//DEBUGGING ON-SCREEN TEXT
		
		if ( debugInstance )
		{
			int debugHeight = 10;
			
			if ( hoverElements.Count > 0 )
			{
				foreach ( UIElement element in hoverElements )
				{
					Vector3 screenPos = element.GetCameraRef().WorldToScreenPoint(element.transform.position);
					screenPos.y = Screen.height - screenPos.y;
					
					GUI.Label(new Rect(screenPos.x, screenPos.y, 400, 20), element.name + " is hovered");
				}
			}
			
			foreach ( ChargedBehaviorBase component in FindObjectsOfType(typeof(ChargedBehaviorBase)) )
			{
				GUI.Label(new Rect(Screen.width - 100, debugHeight, 300, 20), component.name + " " + component.enabled.ToString());
				debugHeight += 25;
			}
		}
	}
}
