/*
 * Level data of a boss level.
 */
public class BossLevelData : LevelData
{
}
