namespace StoreKit
{
	// Makes the identifier of a value kept for a level.
	public static class LevelControl
	{
		public static Identifier Identifier(string tag, int productIndex, int chapterIndex)
		{
			return new Identifier(tag, productIndex, chapterIndex);
		}
	}
}
