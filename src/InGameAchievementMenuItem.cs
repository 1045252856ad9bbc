using UnityEngine;

public class InGameAchievementMenuItem : MonoBehaviour {
	//Text nodes.
	public TextMesh heading;
	public TextMesh description1;
	public TextMesh description2;
	public TextMesh description3;
	public TextMesh percentage;
	
	//Renderer nodes.
	public Renderer medal;
	public Renderer background;
	
	//Transform nodes.
	public Transform positionNode;
	
	private Material completeIconMaterial;
	private Texture completedBackgroundTexture;
	
	private bool iconComplete = false;
	
	private InGameAchievement achievement;
	
	public void Initialise(InGameAchievement _achievement, Vector3 localPosition){
		//Get achievement instance.
		achievement = _achievement;		
		
		//Set text.
		heading.text = achievement.heading;
		description1.text = achievement.description1;
		description2.text = achievement.description2;
		description3.text = achievement.description3;

		//Set local position.
		transform.localPosition = localPosition;
		
		iconComplete = false;
		if(achievement.complete){
			medal.material.SetFloat("_Score", 0.25f);
		}
		else{
			medal.material.SetFloat("_Score", 1f);
		}
	}
	
	public void UpdateAchievement(){	
		//Set the text.
		
		percentage.text = (achievement.percentComplete * 100).ToString("f1");
		
		//Show or hide depending on whether the medal is awarded.
		if(achievement.complete){
			SetIconComplete();
		}
	}
	
	public void SetIconComplete(){
		//Set complete flag.
		iconComplete = true;
		
		//Set children.
		medal.material.SetFloat("_Score", 0.25f);
	}	
}
