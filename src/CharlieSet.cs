/*
 * Groups the enemies under one object and enables their scripts one at a time, from the end of the
 * list. Awake adds the set to a static list of sets, collects its CharlieAnimation and
 * MultiPhaseBossController scripts and listens to each one's Health. Enabling a set disables every
 * other listed set, then enables only the script at the current count. Each OnKill lowers that
 * count. At zero it fires the finished event, makes the parent CharlieZone exit and, for a
 * resetable set, refills and restarts. Otherwise it re-enables when the enable invoker's first
 * target is another object tagged charlie.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class CharlieSet : MonoBehaviour
{
	public InvokerComponent onEnabledInvoker;
	public InvokerComponent onDisabledInvoker;
	public InvokerComponent onFinishedInvoker;
	
	private CharlieAnimation[] charlieAnimations;
	private MultiPhaseBossController[] bosses;	
	private List<Behaviour> charlieScripts;
	
	private List<Health> charlieHealthsList;
	
	private int charlieCount;
	public bool resetableSet = false;
	
	/// <summary>
	/// Sets that have woken and not yet been destroyed or killed; enabling one set disables all the
	/// others here.
	/// </summary>
	private static List<CharlieSet> activeSets = null;
	
	void Awake()
	{
		if(activeSets == null)
		{
			activeSets = new List<CharlieSet>();
		}
		activeSets.Add(this);
		
		charlieAnimations = GetComponentsInChildren<CharlieAnimation>();
		bosses = GetComponentsInChildren<MultiPhaseBossController>();
		
		// Animations come first and bosses after, in both charlieScripts and charlieHealthsList,
		// so index i is the same enemy in each.
		charlieCount = charlieAnimations.Length + bosses.Length;
		
		charlieScripts = new List<Behaviour>();
		foreach(CharlieAnimation script in charlieAnimations)
		{
			charlieScripts.Add(script);
		}
		foreach(MultiPhaseBossController script in bosses)
		{
			charlieScripts.Add(script);
		}
		
		charlieHealthsList = new List<Health>();
		for(int i = 0; i < charlieScripts.Count; ++i)
		{
			Health health = charlieScripts[i].GetComponent<Health>();
			charlieHealthsList.Add(health);
			
			health.AddListener(gameObject);
		}
	}
	
	public void DisableCharlies(bool fireEvent)
	{
		EnableCharlies(false);
		
		if(fireEvent)
		{
			onDisabledInvoker.SendMessage();
		}
	}
	
	public void KillCharlies()
	{
		List<Health.DamageType> damageTypes = new List<Health.DamageType>();
		damageTypes.Add(Health.DamageType.Normal);
		
		// Each enemy, from last to first, takes 1000 damage through its own Health.
		for(int i = charlieCount - 1; i >= 0; --i)
		{		
			OnDamaged(charlieHealthsList[i], charlieScripts[i], 1000, new List<Health.Category>(), damageTypes);
		}
	}
	
	public void EnableCharlies()
	{
		EnableCharlies(true);
	}
	
	/// <summary>
	/// Turning a set on first turns every other listed set off without firing their disabled
	/// events.
	/// </summary>
	private void EnableCharlies(bool enableCharlies)
	{
		if(enableCharlies)
		{
			foreach(CharlieSet active in activeSets)
			{
				if(active != this)
				{
					active.DisableCharlies(false);
				}
			}
		}
		
		// A set with no enemies logs an error and stops, after the other sets have already been
		// disabled.
		if(charlieCount <= 0)
		{
			Debug.LogError(this.gameObject + "has no charlies attached!");
			return;
		}
		
		// Only the script at the current count is toggled; with 3 enemies and one killed, index 1
		// is enabled.
		charlieScripts[charlieCount - 1].enabled = enableCharlies;
		
		if(enableCharlies)
		{
			onEnabledInvoker.SendMessage();
		}
	}
	
	// Deals damage to one of the set's charlies through its Health, as a hit would.
	void OnDamaged(Health health, Behaviour charlieScript, int damage, List<Health.Category> damageCategories, List<Health.DamageType> damageTypes)
	{
		Health.OnDamagedParameters parameters = new Health.OnDamagedParameters();
		parameters.damage = damage;
		health.Damage(parameters);
	}
	
	void OnDestroy()
	{
		activeSets.Remove(this);
	}
	
	void OnKill(bool gameOver)
	{
		if(gameOver) return; // GameOver to distinguish from killing on level completion, for example
		
		// Remove ourselves from the list of active sets
		if(activeSets == null)
		{
			activeSets = new List<CharlieSet>();
		}
		
		// Taking this set out of the list means enabling another set no longer disables it.
		for(int i = 0; i < activeSets.Count; ++i)
		{
			if(activeSets[i] == this)
			{
				activeSets.RemoveAt(i);
				break;
			}
		}
		
		// The count drops before the test, so killing the last enemy takes it from 1 to 0.
		if(--charlieCount <= 0)
		{
			onFinishedInvoker.SendMessage();
			
			CharlieZone charlieZone = this.GetComponentInParent<CharlieZone>();
			if(charlieZone != null)
			{
				charlieZone.OnCharlieTriggerExit();
			}
			
			// Only auto re-enable charlie sets who's spawn zones have been triggered
			if(resetableSet) 
			{
				// Refilling to the full roster first makes EnableCharlies switch on the last
				// script in the list again.
				charlieCount = charlieScripts.Count;
				EnableCharlies();
			}
		}
		else
		{
			if(this.onEnabledInvoker.gameObjectTargets != null)
			{
				if(this.onEnabledInvoker.gameObjectTargets.Length > 0)
				{
					if( this.onEnabledInvoker.gameObjectTargets[0].tag == Tags.charlie
					&&  this.onEnabledInvoker.gameObjectTargets[0] != gameObject)
					{
						this.EnableCharlies();
					}
				}
			}
		}
	}
}
