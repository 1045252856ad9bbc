/// <summary>
/// A content enum that declares no named values.
/// </summary>
public enum Content
{
}
