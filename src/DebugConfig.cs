/// <summary>
/// A DebugConfig enum that declares no named values.
/// </summary>
public enum DebugConfig
{
}
