using UnityEngine;

//	This component manages any required game or scene specific initialization
//	now that the game's bootstrap loader has completed all loading tasks.
//
//	Initially added to control out default menu index. This is used in cases
//	where the 'default' settings in the core library must be modified.
//	Adjustment here allows us to configure the library for minimal impact
//	when that library is being updated from new Core components.
//
public class SceneSpecificSetup : MonoBehaviour
{
	void Start()
	{
	}
	
	
	//	While setting default menu here isn't animated we still
	//	need to know how to modify this setting as we step
	//	through the scenes to our final player screen.
	//
	public string defaultMenuName = "";
}
