/// <summary>
/// Holds the identifiers, product and build names, build folder and version values for the full and
/// lite Android builds as compile-time constants, plus one settable key field.
/// </summary>
public class AndroidConstants
{
	/// <summary>
	/// Static and not const, so it stays null until something assigns it at runtime.
	/// </summary>
	public static string AndroidPublicKey = null;
	
	//Constants used to identify android build
	public const string androidBundleIdentifierFull = "com.example.majormayhem";
	public const string androidBundleIdentifierLite = "com.example.majormayhemlite";
	
	public const string androidFullBuildName = "MajorMayhemFull";
	public const string androidFullProductName = "Mayhem";
		
	public const string androidLiteBuildName = "MajorMayhemLite";
	public const string androidLiteProductName = "Mayhem Lite";
	
	public const string androidBuildFolder = "AndroidBuilds";
	
	public const string androidVersionFull = "1.0.1";
	public const string androidVersionLite = "1.0.1";
	
	public const int versionCode = 3;
}
