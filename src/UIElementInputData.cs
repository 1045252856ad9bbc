using InputHandling;

// The input state of one UIElement, handed to its OnInputDown / OnInputUp receivers.
public class UIElementInputData {
	public bool enabled;
	public InputType inputType = InputType.All;
	public InputControlFilter inputControlFilter;
}
