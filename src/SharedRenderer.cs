/*
 * A renderer on the SharedRenderParent object that many users share, found by its SharedName.
 */
public interface SharedRenderer
{
	string SharedName { get; }
}
