/*
 * Names shared renderers are found by: the scene object holding them, and each renderer's SharedName.
 */
public static class RendererSharedNames
{
	public const string SharedRenderParent = "SharedRenderParent";
	public const string SharedBulletTracer = "SharedBulletTracer";
}
