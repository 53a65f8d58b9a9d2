using UnityEngine;

/// <summary>
/// Implicit values: melee is 0, ranged is 1.
/// </summary>
public enum EnemyType {melee, ranged};
public enum AttributeType {health, damage, armor}
