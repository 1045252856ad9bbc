/*
 * Keeps one data object alive across scene loads and destroys any duplicate in Awake, OnEnable and
 * OnLevelWasLoaded. The public methods first check that they run on the kept instance, then send a
 * message such as OnRetainData or OnDoNotRetainData to the components on its GameObject. A
 * duplicate that receives one of these calls destroys itself instead.
 */
using UnityEngine;

public class PersistantDataSingleton : MonoBehaviour 
{
	/* This class handles the creation of the persistant data singleton, it also receives addition messages about what to do next with the
	 * persistant data and passes them onto any data singleton objects that pop up.
	 */
	
	private static PersistantDataSingleton persistantDataInstance;
	
	public int missionStartScore;
	
	void Awake () 
	{
		if(persistantDataInstance == null)
		{
			DontDestroyOnLoad(gameObject);
			persistantDataInstance = this;
		}
		else
		{	
			//Destroy BadThing if it exists.
			Destroy(gameObject);
		}
	}
	
	
	void OnLevelWasLoaded (int level) 
	{		
		// On loading a new level trigger the delete/don't delete function.
		if(persistantDataInstance == this) 
		{
			//Do nothing.
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	void OnEnable()
	{
		// Repeats the Awake check because OnEnable also runs when an existing object is
		// re-enabled, not only when it is created.
		if(persistantDataInstance == null)
		{
			DontDestroyOnLoad(gameObject);
			persistantDataInstance = this;
		}
		else 
		{   
			//If this isn't the instance delete it.
			if(persistantDataInstance != this) 
			{		
				//Destroy BadThing if it exists.
				Destroy(gameObject);
			}
		}
	}
	
	//Public methods
	public void RetainData()
	{
		if(persistantDataInstance == this) 
		{
		// SendMessage reaches every component on this GameObject that has a method of that name,
		// like the handlers in PersistantHeroData.
		SendMessage("OnRetainData");
		}
		else
		{	
			//Destroy BadThing if it exists.
			Destroy(gameObject);
		}
	}
	
	private void PersistData()
	{
		if(persistantDataInstance == this) 
		{
		SendMessage("OnPersistData");
		}
		else
		{	
			//Destroy BadThing if it exists.
			Destroy(gameObject);
		}
	}
	
	public void DoNotRetainData()
	{
		if(persistantDataInstance == this) 
		{
		SendMessage("OnDoNotRetainData");
		}
		else
		{	
			//Destroy BadThing if it exists.
			Destroy(gameObject);
		}
	}
	
	public void RetainPowerupsOnlyData()
	{
		if(persistantDataInstance == this) 
		{
		SendMessage("OnRetainPowerupsOnlyData");
		}
		else
		{	
			//Destroy BadThing if it exists.
			Destroy(gameObject);
		}
	}
}
