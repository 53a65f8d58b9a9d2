/// <summary>
/// An entry of GameMetaData's attribute tables; nothing reads one yet.
/// </summary>
[System.Serializable]
public class CarAttribute
{
}
