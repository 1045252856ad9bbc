/// <summary>
/// Enum of three constants, valued 0 to 2 in declared order.
/// </summary>
public enum TKAssetManager
{
	PrefabBarrelAward,
	PrefabBarrelReward,
	PrefabBonusBullets
}
