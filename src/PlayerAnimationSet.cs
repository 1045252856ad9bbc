/// <summary>
/// Serializable, so its instances can be edited as fields in the inspector.
/// </summary>
[System.Serializable]
public class PlayerAnimationSet
{
}
