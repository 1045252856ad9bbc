/*
 * Keeps a running total for each challenge. The first add starts from zero, so adding 2 and then 3
 * gives 5.
 */
using System.Collections.Generic;

public static class GameStatsManager
{
	public static Dictionary<ChallengeType, int> challengeValues = new Dictionary<ChallengeType, int>();
	
	public static void AddChallengeValue(ChallengeType challenge, int value)
	{
		int current;
		challengeValues.TryGetValue(challenge, out current);
		challengeValues[challenge] = current + value;
	}
}
