/*
 * Maths helpers for effects.
 */
public static class FXControl
{
	// Maps value linearly from the range inMin..inMax onto outMin..outMax, without clamping.
	public static float MapRange(float value, float inMin, float inMax, float outMin, float outMax)
	{
		return outMin + (value - inMin) * (outMax - outMin) / (inMax - inMin);
	}
}
