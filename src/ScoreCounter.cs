/*
 * Holds counters, a list type for delayed scores and a tally speed for scoring. AddScore(int) is
 * the only method with a body, and it adds the amount straight to scoreCounter with no delay. The
 * other methods, including the queueing ones, have empty bodies.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreCounter : MonoBehaviour
{
	/// <summary>
	/// Pairs a score amount with its delay.
	/// </summary>
	class DelayedScore
	{
		public int score;
		public float delay;
		
		public DelayedScore(int score, float delay)
		{
			this.score = score;
			this.delay = delay;
		}
	}
	
	public StatCounter scoreCounter;
	public StatCounter accuracyCounter;
	
	StatCounter activeCounter;	
	
	public StatCounter hudDisplayScoreCounter;
		
	public SlideOnOff slideOnOff;
	
	public float tallySpeed;
	
	List<DelayedScore> delayedScores;
	List<DelayedScore> scratchDelayedScores;

	void Awake()
	{
	}
	
	void OnLevelWasLoaded(int levelIndex)
	{
		
	}
	
	public void ResetScore()
	{
	}
	
	void Update()
	{
	}
	
	public void ForceScoreQueued()
	{
	}
	
	public void QueueDelayedScore(ScoreValues scoreAddition, float delay)
	{
	}
	
	public void QueueDelayedScore(int scoreAddition, float delay)
	{
	}      

	public void AddScore(ScoreValues scoreAddition)
    {
    }
	
	public void AddScore(int scoreAddition)
	{
		scoreCounter.AddCount(scoreAddition);
	}
	
	public void AddScoreImmediate(int scoreAddition)
	{
	}
	
	void CheckAchievements()
	{
	}
}
