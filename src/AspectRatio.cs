/// <summary>
/// An aspect ratio enum that declares no named values.
/// </summary>
public enum AspectRatio
{
}
