/*
 * What the player has equipped in each slot (helmet, kevlar, weapon), as store items.
 */
public class PlayerEquipment
{
	public const int itemHelmet = 0;
	public const int itemKevlar = 1;
	public const int itemWeapon = 2;

	public static PlayerEquipment Instance = new PlayerEquipment();

	public StoreItem[] equippedItems = new StoreItem[3];

	public StoreItem EquippedItem(int slot)
	{
		return equippedItems[slot];
	}

	public string GetItemName(StoreItem item)
	{
		return item != null ? item.itemName : "None";
	}
}
