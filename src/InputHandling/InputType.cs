/*
 * Which pointers an input query reads: the mouse, the touches, or both.
 */
namespace InputHandling
{
	public enum InputType
	{
		Mouse,
		Touch,
		All
	}
}
