// Medals won in a score category: the count of full targets reached, up to three.
public enum MedalType
{
	None,
	Bronze,
	Silver,
	Gold
}
