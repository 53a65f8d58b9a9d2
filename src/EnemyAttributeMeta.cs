using UnityEngine;

/// <summary>
/// Implicit values: melee is 0, ranged is 1.
/// </summary>
public enum EnemyType {melee, ranged};
public enum AttributeType {health, damage, armor}

/// <summary>
/// The attributes of one enemy level, under AttributeType's names.
/// </summary>
[System.Serializable]
public class EnemyAttributeMeta
{
    public EnemyLevel level;
    public EnemyType type;
    public int health;
    public int damage;
    public int armor;
}
