/*
 * Animates a row of medals filling towards a target count and fractional fill, completing one
 * medal per full fill and raising an AudioSource's pitch with the number filled. DisplayMedals or
 * SetDisplayMedalsTarget set the target, and Update walks the displayed values towards it.
 */
using UnityEngine;

public class MedalDisplay : MonoBehaviour 
{
	public Renderer[] medalRenderers;
	public Renderer[] emptyMedalRenderers;
	public Animation[] medalAniamtion;
	public BlinkerParameters blinkerParameters;
	public float pitchIncrement;
	private int maxVisibleMedals;
	
	private float fillVelocity = 0.1f;
	public AnimationClip medalFillAnimation;
	private string medalFillAnimationName;
	
	public Material fillMaterial;
	public Material awardedMaterial;
	
	// Values we are currently rolling to
	private int targetFullMedals;
	private float targetPercentage;
	
	// Current values on screen
	private int actuallyDisplayedFull;
	private float actuallyDisplayedPercentage;
	 
	//Standard Unity Methods
	void Awake()
	{
		//Get teh first medals animation as we'll use it multiple times if required.
		medalFillAnimationName = medalAniamtion[0].clip.name;
	}
	
	public void ResetActuallyDisplayed()
	{
		actuallyDisplayedFull = 0;
		actuallyDisplayedPercentage = 0;
	}
	
	public void SetMaxVisibleMedals(int count)
	{
		maxVisibleMedals = count;
    }

	
	void OnEnable()
	{
		if(actuallyDisplayedFull != targetFullMedals || actuallyDisplayedPercentage != targetPercentage)
		{
			if(medalAniamtion.Length > 0) 
			{
				medalAniamtion[0].Play(medalFillAnimationName);
			}
		}
	}
	
	// Public methods
	public void DisplayMedals(int count, float percentage)
	{
		// A count of 0 restarts the display from empty; any other count keeps rolling on from what
		// is already shown.
		if(count == 0) 
		{
			ResetActuallyDisplayed();
		}
		
        SetDisplayMedalsTarget(count, percentage);
	}
	
	public void SetDisplayMedalsTarget(int count, float newPercentage)
	{
		targetFullMedals = count;
		targetPercentage = newPercentage;
	}
	
	//Private methods
	private void DisplayNextMedal()
	{
        medalAniamtion[actuallyDisplayedFull].Play(medalFillAnimationName);
	}
    
	// Update is called once per frame
	void Update ()
	{
		if(actuallyDisplayedFull != targetFullMedals || actuallyDisplayedPercentage != targetPercentage)
		{
			// At 0.1 per second each medal takes ten seconds to fill; the fill starts again from
			// empty for the next medal until the target count is reached.
			actuallyDisplayedPercentage += fillVelocity * Time.deltaTime;
			
			//Make sure we've filled the medal before anything else
			if(actuallyDisplayedPercentage >= 1.0f && actuallyDisplayedFull < targetFullMedals)
			{
				DisplayNextMedal();
				actuallyDisplayedFull++;
				actuallyDisplayedPercentage -= 1.0f;
			
				//Turn off the medal if getting near the last one.
				if(actuallyDisplayedFull >= 2) 
				{
					// Medal entry 2 sits at local y 0.21 once two medals are filled, and at y
					// 1000, out of view, before that; this needs at least three entries in
					// medalAniamtion.
					medalAniamtion[2].transform.localPosition = new Vector3(medalAniamtion[2].transform.localPosition.x, 0.21f, medalAniamtion[2].transform.localPosition.z);
				}
				else
				{
					medalAniamtion[2].transform.localPosition = new Vector3(medalAniamtion[2].transform.localPosition.x, 1000f, medalAniamtion[2].transform.localPosition.z);
				}
			}
			else if(actuallyDisplayedFull >= targetFullMedals)
			{
				// Snapping to the target fill ends the roll. With a target of 2 medals and 0.5,
				// the fill climbs to 1 twice, filling medals 0 and 1 ten seconds apart, then the
				// fill becomes 0.5; with pitchIncrement 0.2, the pitch is set to 1.4.
				actuallyDisplayedPercentage = targetPercentage;
				GetComponent<AudioSource>().pitch = pitchIncrement * actuallyDisplayedFull + 1;
			}
			else
			{
				GetComponent<AudioSource>().pitch = pitchIncrement * actuallyDisplayedFull + 1;
			}
		}
	}
}
