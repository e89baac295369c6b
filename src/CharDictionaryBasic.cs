/// <summary>
/// A dictionary entry: the character, its title and the tab (filter) it shows under.
/// </summary>
public class CharDictionaryBasic
{
    public int _charCode;
    public int _titleCode;
    public int _filterType;
}
