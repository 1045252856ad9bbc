/*
 * Holds inspector references for a rank promotion popup: slide control, animation, sound, medal,
 * title text and emitter.
 */
using UnityEngine;

public class PromotionPopup : MonoBehaviour 
{
	public SlideOnOff slideOnOff;
	public AnimationClip rankUpAnimation;
	public AudioClip rankUpSound;
	public Renderer medalRenderer;
	public TextMesh rankTitleText;
	public EmitOnce emitOnce;
	
	string rankUpAnimationName;
	
	void Awake()
	{
	}
}
