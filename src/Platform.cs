/// <summary>
/// An enum for platforms; no members are declared, so only zero exists.
/// </summary>
public enum Platform
{
}
