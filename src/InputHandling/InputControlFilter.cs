namespace InputHandling
{
	// The players whose controls an input query listens to.
	public class InputControlFilter
	{
		public int[] players;

		public InputControlFilter(int[] _players)
		{
			players = _players;
		}
	}
}
