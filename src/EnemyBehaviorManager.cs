using UnityEngine;

/// <summary>
/// The enemy prefab's component: it holds the attributes of the enemy's level.
/// </summary>
public class EnemyBehaviorManager : MonoBehaviour
{
    [SerializeField]
    private EnemyAttributeMeta attributes;

    public void AssignAttributes(EnemyAttributeMeta meta)
    {
        attributes = meta;
        Debug.Log(name + " is a " + meta.level + " " + meta.type + " enemy: health " + meta.health + ", damage " + meta.damage + ", armor " + meta.armor);
    }
}
