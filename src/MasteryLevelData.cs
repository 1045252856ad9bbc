/*
 * The mastery level the player is on, identified by the current difficulty.
 */
public class MasteryLevelData
{
	public DifficultyMode id;

	public static MasteryLevelData GetCurrentData()
	{
		MasteryLevelData data = new MasteryLevelData();
		data.id = DifficultySettings.Instance.GetCurrentMode();
		return data;
	}
}
