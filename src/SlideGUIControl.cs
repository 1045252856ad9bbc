using UnityEngine;

// Screens that slide in one after another; FlickOn shows one of them at once.
public class SlideGUIControl : MonoBehaviour
{
	public UIMenu[] slides;
	
	public void FlickOn(int slideIndex)
	{
		slides[slideIndex].Show(true);
	}
}
