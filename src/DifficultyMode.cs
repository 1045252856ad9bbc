// The difficulty the player has chosen, easiest first.
public enum DifficultyMode
{
	Easy,
	Normal,
	Hard,
	Veteran,
	Elite
}
