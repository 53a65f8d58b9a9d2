/// <summary>
/// The game's data tables.
/// </summary>
public static class GameMeta
{
    /// <summary>
    /// Ten rows, one per level from L1 to L10; the type alternates between melee and ranged, and
    /// health, damage and armor rise with the level, for example L5 is melee with 220, 27 and 8.
    /// </summary>
    static readonly EnemyAttributeMeta[] EnemyAttributes =
    {
        new EnemyAttributeMeta { level = EnemyLevel.L1, type = EnemyType.melee, health = 100, damage = 10, armor = 0 },
        new EnemyAttributeMeta { level = EnemyLevel.L2, type = EnemyType.ranged, health = 120, damage = 14, armor = 2 },
        new EnemyAttributeMeta { level = EnemyLevel.L3, type = EnemyType.melee, health = 150, damage = 18, armor = 4 },
        new EnemyAttributeMeta { level = EnemyLevel.L4, type = EnemyType.ranged, health = 180, damage = 22, armor = 6 },
        new EnemyAttributeMeta { level = EnemyLevel.L5, type = EnemyType.melee, health = 220, damage = 27, armor = 8 },
        new EnemyAttributeMeta { level = EnemyLevel.L6, type = EnemyType.ranged, health = 260, damage = 32, armor = 11 },
        new EnemyAttributeMeta { level = EnemyLevel.L7, type = EnemyType.melee, health = 310, damage = 38, armor = 14 },
        new EnemyAttributeMeta { level = EnemyLevel.L8, type = EnemyType.ranged, health = 360, damage = 44, armor = 17 },
        new EnemyAttributeMeta { level = EnemyLevel.L9, type = EnemyType.melee, health = 420, damage = 51, armor = 21 },
        new EnemyAttributeMeta { level = EnemyLevel.L10, type = EnemyType.ranged, health = 500, damage = 60, armor = 25 },
    };

    public static EnemyAttributeMeta GetEnemyAttributeMeta(EnemyLevel level)
    {
        // Linear search for the first row with that level; when no row matches, Array.Find returns
        // default(EnemyAttributeMeta).
        return System.Array.Find(EnemyAttributes, meta => meta.level == level);
    }
}
