/*
 * Holds a boss phase's inspector setup: begin, complete and end invokers, animated components,
 * phaseKillGoals, a listener list and a remaining-goal counter.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossPhase : MonoBehaviour
{
	Health thisHealth;
	
	public bool freezeProgress = false;
	
    public InvokerComponent onPhaseBegin;
    public InvokerComponent onPhaseComplete;
	public InvokerComponent onPhaseEnd;

	public CharlieAnimation[] animatedPhaseComponents;
	
    public Health[] phaseKillGoals;
    List<GameObject> killListeners = new List<GameObject>();
	int goalsLeft;

	bool phaseActive = false;

	public void Initialise(GameObject controller)
    {
    }
	
	public void EndPhase()
	{
	}
}
