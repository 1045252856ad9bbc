/// <summary>
/// Holds the StatID enum, whose only member is None, with value 0.
/// </summary>
public class StatisticsManager
{
	public enum StatID
	{
		None
	}
}
