/*
 * Unequipped is 0, so a new Catalog.Item starts unequipped.
 */
namespace catalogs
{
	public enum CatalogItemEquipState
	{
		Unequipped,
		Equipped
	}
}
