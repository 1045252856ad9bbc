namespace StoreKit
{
	/*
	 * Names a stored value: the tag it belongs to, the level (productIndex, a scene index) and
	 * chapter it is kept for, and the variable's name. Identifiers order by chapter, then level.
	 */
	public class Identifier
	{
		public string tag;
		public int productIndex;
		public int chapterIndex;
		public string variableName;
		
		public Identifier(string tag, int productIndex, int chapterIndex)
		{
			this.tag = tag;
			this.productIndex = productIndex;
			this.chapterIndex = chapterIndex;
		}
		
		public bool IsEarlierThan(Identifier other)
		{
			if(chapterIndex != other.chapterIndex)
			{
				return chapterIndex < other.chapterIndex;
			}
			return productIndex < other.productIndex;
		}
	}
}
