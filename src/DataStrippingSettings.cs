/// <summary>
/// Holds static data stripping flags per platform; all of them start false.
/// </summary>
public class DataStrippingSettings {
	public static bool iOSDataStrippingEnabled = false;
	public static bool androidDataStrippingEnabled;
	public static bool flashDataStrippingEnabled;
	public static bool webDataStrippingEnabled;
}
