/*
 * Layer numbers, and the masks of the FpsModel and RemoteMountLayer layers, which the callers
 * combine with culling and raycast masks.
 */
public static class Layers
{
	public const int PlayerUI = 16;
	public const int BulletCollisionLayer = 17;
	public const int Disappearer = 18;
	public const int VfxEnderer = 21;
	public const int FpsModel = 1 << 19;
	public const int RemoteMountLayer = 1 << 20;
}
