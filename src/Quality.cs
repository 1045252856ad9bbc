/// <summary>
/// An enum for quality; no members are declared, so only zero exists.
/// </summary>
public enum Quality
{
}
