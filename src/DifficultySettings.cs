/*
 * The chosen difficulty, shared through Instance: it picks the level messages and how many spawn
 * points an arena opens, and GameSpeedMultiplier scales enemy speeds.
 */
public class DifficultySettings
{
	static DifficultySettings instance;
	
	public DifficultyMode currentDifficulty = DifficultyMode.Normal;
	public float gameSpeedMultiplier = 1.0f;
	
	public static DifficultySettings Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new DifficultySettings();
			}
			return instance;
		}
	}
	
	public DifficultyMode GetCurrentMode()
	{
		return currentDifficulty;
	}
	
	public float GameSpeedMultiplier()
	{
		return gameSpeedMultiplier;
	}
}
