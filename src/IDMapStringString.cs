/*
 * Inspector map from the game's own names to the sign-in service's IDs, kept as two parallel arrays.
 */
[System.Serializable]
public class IDMapStringString
{
	public string[] keys = new string[0];
	public string[] ids = new string[0];

	// The ID stored for key, or an empty string when the map has none.
	public string GetID(string key)
	{
		int index = System.Array.IndexOf(keys, key);
		return index >= 0 ? ids[index] : "";
	}
}
