/// <summary>
/// An emoticon of the arena battle: its index and the prefab that shows it ("none" for no preview).
/// </summary>
public class ArenaEmoticonBasic
{
    public int _index;
    public string _prefabName;
}
