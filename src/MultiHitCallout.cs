/*
 * Counts kills since the player last took damage and spawns an award message at spawnLocation when
 * the count equals a configured threshold; taking damage resets the count. Counting is off after
 * Start and begins only once startCounting is set to true.
 */
using UnityEngine;

public class MultiHitCallout : MonoBehaviour 
{

	public Transform spawnLocation;
	public MultiHitAwardMessage[] awardMessages;
    public int startCountingFrame;
	public bool startCounting;
	private int hits;
	
	private MultiHitAwardMessage lastHitMessage;
	
	// Use this for initialization
	void Start () 
	{
		lastHitMessage = null;
		hits = 0;
		
		startCounting = false;
	}
	
	void OnKill(bool gameOver) 
	{
		// If this kill brings us over a threshold for a hit count increment total hits
        if(startCounting==true)
		{
	        hits++;  
	
			// The match is on equality, not at-least, so each threshold fires once per streak:
			// with thresholds 3 and 5, the third kill spawns the first message and the fifth kill
			// replaces it.
			for(int i = 0; i < awardMessages.Length; i++) 
			{
				// Find the medal that we are crossing a threshold for.
				if(hits == awardMessages[i].hitThreshold)
				{				 
					if(lastHitMessage != null) 
					{
						UnityPool.Destroy(lastHitMessage.awardMessage);
					}
					
					lastHitMessage = awardMessages[i];
					
					if(lastHitMessage.awardMessage) 
					{
						UnityPool.Spawn(lastHitMessage.awardMessage, spawnLocation.position, spawnLocation.rotation, spawnLocation);
					}
				}
			}	
		}
	}

    private void OnDamaged(Health.OnDamagedParameters parameters)
    {
        if(startCounting)
        {
            hits = 0;

            if(lastHitMessage != null)
            {
                UnityPool.Destroy(lastHitMessage.awardMessage);
            }
        }
    }
	
	[System.Serializable]
	public class MultiHitAwardMessage 
	{
		public int hitThreshold;
		public GameObject awardMessage;
	}
}
