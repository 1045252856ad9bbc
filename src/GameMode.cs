// The mode a level is played in; the difficulty modes also name the achievement and message ids.
public enum GameMode
{
	Easy,
	Normal,
	Hard,
	Arcade,
	Survival,
	FtUE
}
