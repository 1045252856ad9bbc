/// <summary>
/// The challenges that GameStatsManager keeps totals for; AirStrike is the only one.
/// </summary>
public enum ChallengeType
{
	AirStrike
}
