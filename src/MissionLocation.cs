// Where a level's mission takes place; LevelData carries one.
public enum MissionLocation
{
}
