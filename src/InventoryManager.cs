/*
 * A table of consumable items that can be edited in the inspector, each item with parallel arrays
 * of property names and values.
 */
using UnityEngine;

[System.Serializable]
public class InventoryManager
{
	public enum ConsumableItems
	{
		BONUS_DAMAGE
	}
	
	[System.Serializable]
	public class ItemData
	{
		public ConsumableItems item;
		public string[] propertyNames;
		public float[] propertyValues;
		
		public float GetPropertyFloat(string propertyName)
		{
			// A name missing from propertyNames gives index -1, which throws
			// IndexOutOfRangeException.
			return propertyValues[System.Array.IndexOf(propertyNames, propertyName)];
		}
	}
	
	public ItemData[] items;
	
	public ItemData GetItemData(ConsumableItems item)
	{
		foreach(ItemData data in items)
		{
			if(data.item == item)
			{
				return data;
			}
		}
		// The first matching entry wins; null when no entry has this item.
		return null;
	}
}
