// Tag names the level scripts look objects up by.
public static class Tags
{
	public const string charlie = "Charlie";
	public const string checkpoint = "Checkpoint";
}
