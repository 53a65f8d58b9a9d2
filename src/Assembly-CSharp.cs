/// <summary>
/// Two serializable data holders: a car name with health, damage and armor attribute arrays, and a
/// spawn transform with a used flag.
/// </summary>
[System.Serializable]
public class GameMetaData
{
    public string CarName;
    public CarAttribute[] healthMeta;
    public CarAttribute[] damageMeta;
    public CarAttribute[] armorMeta;
}

[System.Serializable]
public class SpawnPoint
{
    public bool isUsed;
    public UnityEngine.Transform point;
}
