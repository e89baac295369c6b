/// <summary>
/// One battle background: its index and the path of its map.
/// </summary>
public class BackgroundMapBasic
{
    public int _index;
    public string _uiMapPath;
}
