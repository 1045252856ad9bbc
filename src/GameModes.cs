// The score modes a level keeps a high score for.
public enum GameModes
{
	Classic,
	Precision,
	Arcade,
	Timebomb,
	Survival
}
