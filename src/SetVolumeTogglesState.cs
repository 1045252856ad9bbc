/*
 * In Start, sets each music toggle to GlobalMute.musicMute and each sound toggle to
 * GlobalMute.soundMute.
 */
using UnityEngine;

public class SetVolumeTogglesState : MonoBehaviour 
{
	public UIToggle[] musicMuteToggles;
	public UIToggle[] soundMuteToggles;

	void Start () 
	{
		UpdateToggleStates();
	}
	
	void UpdateToggleStates()
	{
		foreach(UIToggle musicToggle in musicMuteToggles)
		{
			musicToggle.SetState(GlobalMute.musicMute, false);
		}
		foreach(UIToggle soundToggle in soundMuteToggles)
		{
			soundToggle.SetState(GlobalMute.soundMute, false);
		}
	}
}
