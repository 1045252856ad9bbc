/*
 * Layer numbers of the objects the game checks by layer.
 */
public static class Layer
{
	public const int Player = 8;
	public const int Awards = 15;
}
