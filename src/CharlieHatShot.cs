/*
 * Makes an enemy's hat a separately shootable physics object. Start sets the hat rigidbody's
 * centre of mass and inertia, puts each direct child on the Shootable layer and adds the enemy
 * root as a listener. A shot either drops the hat or awards and hides a hat-shot achievement the
 * first time. Drop runs at most once and gives every rigidbody under the hat the configured mass
 * and a new inertia tensor.
 */
using UnityEngine;

public partial class CharlieHatShot : Shootable
{
	public Transform charlieRoot;	
	
	private StatCounter hatCounter;
	
	public GameObject hatShotAwardMessage;
	private bool hatShotAwardMessageOn;
	
	public int initialVelocityScaleMin = 4;
	
	public float health = 100.0f;
	public int mass = 800;
	
	public bool dropOnDeath = false;
	private bool dropped;
	
	public bool awardGraveRobberOnShot = false;
	
	public string achievementID;

	void Start()
	{
		rigidbody.centerOfMass = new Vector3(0, 1.5f, 0);
		rigidbody.inertiaTensor = new Vector3(100, 100, 100);
		hatCounter = GameObject.Find("HatCounter").GetComponent<StatCounter>();
	
		// Set layer of all children to shootable and add a listener for the root charlie
		foreach(Transform t in transform)
		{
			t.gameObject.layer = LayerMask.NameToLayer("Shootable");
		}
		GetComponent<Shootable>().AddListener(charlieRoot.gameObject);
	}
	
	/// <summary>
	/// A hat set to drop on death falls when shot. Otherwise the achievement id is built from the
	/// current game mode and awarded only the first time.
	/// </summary>
	public override void Shot(OnShotParameters parameters) {
		
		if(dropOnDeath) Drop();
		else 
		{
			if(!hatShotAwardMessageOn && hatShotAwardMessage != null)
			{
				// Award hat-shot
				AchievementControl.AwardAchievement(string.Format("RESKIN_{0}_LiftedNoble", GetGameMode()), hatShotAwardMessage.transform, hatShotAwardMessage);
				AchievementControl.HideAchievementUI();
				hatShotAwardMessageOn = true;
			}

			
		}
	} 
	
	public void Drop(){
		if (!dropped)
		{
			dropped = true;
			// Also sets dropOnDeath, so any later shot goes straight to Drop, which then does
			// nothing.
			dropOnDeath = true;

			// Drop hat
			Rigidbody[] bodyParts = GetComponentsInChildren<Rigidbody>();
			foreach(Rigidbody rigid in bodyParts)
			{
				// give object mass
				rigid.mass = mass;
				rigid.inertiaTensor = new Vector3(2.5f, 5, 2.5f);
				rigid.AddExplosionForce(0.0f, transform.position, 10.0f, 300.0f, ForceMode.Impulse);
			}
		}
	}
	
	
		
}

public partial class CharlieHatShot
{
	GameMode GetGameMode()
	{
		return AchievementControl.CurrentGameMode();
	}
}
