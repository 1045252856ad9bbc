/*
 * Shows one mini goal: its description lines, a grey or full icon, a coin reward or "COMPLETE"
 * label and a score/target count, and it picks the slide animation and sound. SetCurrentGoal moves
 * the update callback from the old goal to the new one, lays out the description lines and fills
 * the text for incomplete goals. UpdateMiniGoal rewrites the item from the goal's current state.
 */
using UnityEngine;

public class InGameMiniGoalMenuItem : MonoBehaviour {
	//Text.
	public TextMesh description1;
	public TextMesh description2;
	public TextMesh description3;
	public TextMesh completion;
	public TextMesh reward;
	
	//Renderers.
	public Renderer greyIcon;
	public Renderer icon;
	public Renderer background;
	
	public SlideOnOff slideOnOff;
	
	private InGameAchievement currentGoal;
	
	public AudioClip medalAwardedSound;
	public AnimationClip medalAwardedAnimation;
	public AnimationClip medalOffAnimation;
	private string medalAwardedAnimationName;
	private string medalOffAnimationName;
	
	public Texture defaultBackgroundTexture;

	private Renderer[] renderers;
	
	void Awake(){
		//Get animation names.
		medalAwardedAnimationName =	medalAwardedAnimation.name;	
		
		renderers = GetComponentsInChildren<Renderer>();	
	}
	
	private void SetDescriptionPositions(){
		//Adjust description positions in the y axi.
		if(currentGoal.description3.Length > 0){
			//3 lines.		
			description1.transform.localPosition = new Vector3(description1.transform.localPosition.x, 2.917462f, description1.transform.localPosition.z);
			description2.transform.localPosition = new Vector3(description2.transform.localPosition.x, 1.225813f, description2.transform.localPosition.z);
			description3.transform.localPosition = new Vector3(description3.transform.localPosition.x, -0.4658345f, description3.transform.localPosition.z);
		}
		else if(currentGoal.description2.Length > 0){
			//2 lines.
			description1.transform.localPosition = new Vector3(description1.transform.localPosition.x, 2f, description1.transform.localPosition.z);
			description2.transform.localPosition = new Vector3(description2.transform.localPosition.x, 0.31443f, description2.transform.localPosition.z);
			description3.transform.localPosition = new Vector3(description3.transform.localPosition.x, -0.4658345f, description3.transform.localPosition.z);
		}
		else{
			//1 lines.
			description1.transform.localPosition = new Vector3(description1.transform.localPosition.x, 1f, description1.transform.localPosition.z);
			description2.transform.localPosition = new Vector3(description2.transform.localPosition.x, 0.31443f, description2.transform.localPosition.z);
			description3.transform.localPosition = new Vector3(description3.transform.localPosition.x, -0.4658345f, description3.transform.localPosition.z);
		}
	}
	
	public void UpdateMiniGoal(){
		//Update text.
		description1.text = currentGoal.description1;
		description2.text = currentGoal.description2;
		description3.text = currentGoal.description3;
		
		if(currentGoal.complete){
			greyIcon.gameObject.SetActive(false);
			icon.gameObject.SetActive(true);
			
			// Labels, medal and count are refreshed only while the item is active; an inactive
			// item only gets the off animation.
			if(gameObject.active){
				// completeJustShown is set only for goals that do not need to be published.
				if(currentGoal.mustBePublished == false){
					currentGoal.completeJustShown = true;
				}

				slideOnOff.slideOnSound = medalAwardedSound;
				slideOnOff.animationClip = medalAwardedAnimation;
			
				reward.text = "COMPLETE";
				SetMedalAchieved();
				completion.text = currentGoal.currentScore.ToString() + "/" + currentGoal.targetScore.ToString();	
				completion.gameObject.SetActive(true);
			}
			else{
				slideOnOff.animationClip = medalOffAnimation;
			}
		}
		else{
			greyIcon.gameObject.SetActive(true);
			icon.gameObject.SetActive(false);
			
			if(gameObject.active){
				slideOnOff.slideOnSound = medalAwardedSound;
				slideOnOff.animationClip = medalAwardedAnimation;
			
				reward.text = currentGoal.coinReward + " COINS";
				ResetMedal();
				completion.text = currentGoal.currentScore.ToString() + "/" + currentGoal.targetScore.ToString();	
				completion.gameObject.SetActive(true);
			}
			else{
				slideOnOff.animationClip = medalOffAnimation;
			}
		}
		
		// ResetMedal clears the clip only for incomplete goals. An inactive incomplete goal
		// therefore ends with no clip, while an inactive complete goal keeps the off animation.
		if(!gameObject.active){
			ResetMedal();
		}
	}

	public void Show(){
		slideOnOff.ShowElement();
	}

	public void Hide(){
		slideOnOff.HideElement();	
	}
	
	/// <summary>
	/// Needs a current goal, so SetCurrentGoal must run first.
	/// </summary>
	public void ResetMedal(){
		if(!currentGoal.complete){
			slideOnOff.animationClip = null;
		}
	}

	public void SetMedalAchieved(){
		// Icon materials without a _Score property are left unchanged.
		if(icon.material.HasProperty("_Score")){
			icon.material.SetFloat("_Score", 1.0f);
		}
	}
		
	public void SetCurrentGoal(InGameAchievement newGoal){
		// Unregistering first stops the replaced goal from still calling SetGoalUI on this item.
		if(currentGoal != null){
			currentGoal.UnregisterOnUpdateCallback(this);
		}

		currentGoal = newGoal;
		SetDescriptionPositions();
		SetGoalUI(newGoal);
		newGoal.RegisterOnUpdateCallback(this, SetGoalUI);
		
		// Complete goals keep whatever text the item already shows until UpdateMiniGoal runs.
		if(!currentGoal.complete){
			description1.text = currentGoal.description1;
			description2.text = currentGoal.description2;
			description3.text = currentGoal.description3;
	
			reward.text = currentGoal.coinReward + " COINS";
			completion.text = currentGoal.currentScore.ToString() + "/" + currentGoal.targetScore.ToString();	
			completion.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// This callback only ever marks the medal achieved; it never reverts it.
	/// </summary>
	private void SetGoalUI(InGameAchievement newGoal) {
		if(newGoal.complete){
			SetMedalAchieved();
		}
	}
}
