using UnityEngine;

public class MiniGoalsComplete : MonoBehaviour 
{
	public Renderer medalRenderer;
	public TextMesh rankTitleText;
	public SlideOnOff slideOnOff;
}
