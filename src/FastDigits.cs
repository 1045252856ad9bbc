/*
 * The sound and redraw state of a digit counter display: its owner marks it dirty when the number
 * changes, TestForAwards plays the award sound while sound effects are on, and useScrollSound is
 * the sound for a quick roll of the digits.
 */
using UnityEngine;

public class FastDigits : MonoBehaviour
{
	public bool useSoundEffects = true;
	public AudioClip awardSound;
	public AudioClip useScrollSound;
	public bool dispalyDirty;
	
	public void SetDisplayDirty()
	{
		dispalyDirty = true;
	}
	
	public void TestForAwards()
	{
		if(useSoundEffects && awardSound != null)
		{
			AudioManager.GetAudio().PlayOneShot(awardSound);
		}
	}
}
