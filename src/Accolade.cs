public static class Accolade
{
	public enum AccoladeIndex
	{
		BonkedAward,
		ExplosionAward
	}
	
	/** How many times each accolade was sent, by AccoladeIndex*/
	public static int[] awarded = new int[2];
}
