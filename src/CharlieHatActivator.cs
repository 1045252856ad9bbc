using UnityEngine;

[ExecuteInEditMode]
public class CharlieHatActivator : MonoBehaviour
{
	public bool hasHat = true;
	
	public GameObject hatNode;
	
	public float extraHatDangerShotPercentage = 0.75f;
	public bool addExtraDanger = false;
	
	public string notRemovedOnKilLAchievementID;
	
	public void ActivateHat()
	{
		if(!hasHat)
		{
			hasHat = true;
			foreach(Behaviour script in hatNode.GetComponents<Behaviour>())
			{
				script.enabled = true;
			}
			
			CharlieShooting[] shootingScripts = GetComponents<CharlieShooting>();
			if(addExtraDanger)
			{
				foreach(CharlieShooting script in shootingScripts)
				{
					if(extraHatDangerShotPercentage > script.dangerShotPercentage)
					{
						script.dangerShotPercentage = extraHatDangerShotPercentage;
					}
				}
			}
			
			if(!this.GetComponent<Charlie>().onScreen)
			{
				this.GetComponent<Charlie>().enableOnScreen = false;
			}
		}
		else
		{
			hasHat = false;
			hatNode.GetComponent<CharlieHatShot>().Drop();
		}
	}
	
	void Awake()
	{
		hasHat = true;
		if(hatNode != null)
		{
			hatNode.SetActiveRecursively(true);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Application.isPlaying)
		{
#if UNITY_EDITOR
			if(!hasHat)
			{
				ActivateHat();	
			}
#endif		
		}
		else
		{
			if(hatNode != null)
			{
				hatNode.SetActiveRecursively(hasHat);
			}
		}
	}
	
	void OnKill(bool gameOver)
	{
		if(!hasHat)
		{
			AchievementControl.AwardAchievements(notRemovedOnKilLAchievementID);
		}
	}
}
