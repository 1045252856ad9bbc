/*
 * Groups the CharlieZones under one object, inactive ones included, and renames them after itself:
 * Zone_<set> for one zone, or Zone_<set>_1, _2 and so on for several. Spawn activates each zone
 * and calls its trigger-enter handler, then activates the whole group. Deactivate deactivates the
 * zones, and KillAllCharliesAndDeactivate asks each zone to kill its enemies.
 */
using UnityEngine;

public class CharlieZoneSet : MonoBehaviour
{
	private CharlieZone[] charlieZoneTrigger;
	
	public void Awake()
	{
		charlieZoneTrigger = GetComponentsInChildren<CharlieZone>(true);
		
		for(int index = 0; index < charlieZoneTrigger.Length; ++index)
		{
			if(charlieZoneTrigger.Length == 1)
			{
				charlieZoneTrigger[index].gameObject.name = string.Format("Zone_{0}", gameObject.name);
			}
			else
			{
				charlieZoneTrigger[index].gameObject.name = string.Format("Zone_{0}_{1}", gameObject.name, index + 1);
			}
		}
	}	

	public void Spawn(Collider otherCollider)
	{
		int index = 0;
		for(; index < charlieZoneTrigger.Length; ++index)
		{
			charlieZoneTrigger[index].gameObject.SetActiveRecursively(true);
			charlieZoneTrigger[index].OnCharlieTriggerEnter();
		}
		
		gameObject.SetActiveRecursively(true);
	}
	
	public void Deactivate(Collider otherCollider)
	{
		for(int index = 0; index < charlieZoneTrigger.Length; ++index)
		{
			charlieZoneTrigger[index].gameObject.SetActiveRecursively(false);
		}
	}
	
	public void KillAllCharliesAndDeactivate()
	{
		for(int index = 0; index < charlieZoneTrigger.Length; ++index)
		{
			charlieZoneTrigger[index].KillCharliesAndDeactivate();
		}
	}
}
