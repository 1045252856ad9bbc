/// <summary>
/// Static holder of the gun set by PlayerGun.Initialise, plus a weapon-enabled flag.
/// </summary>
public static class PlayerWeapon
{
	public static PlayerGun playerWeapon;
	public static bool weaponEnabled = true;
}
