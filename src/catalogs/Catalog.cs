using System.Collections.Generic;

namespace catalogs
{
	// The catalog of the player's items and their equip states, once catalogData is loaded.
	// levelPackOffsetIndex is where the main pack's levels start in the level lists.
	public class Catalog
	{
		public class Item
		{
			public CatalogItemEquipState equipState;
		}

		public const int levelPackOffsetIndex = 0;

		public static Catalog catalogData;

		public Dictionary<string, Item> items = new Dictionary<string, Item>();

		public static bool IsInitialised()
		{
			return catalogData != null;
		}

		public Item GetItem(string itemName)
		{
			return items[itemName];
		}
	}
}
