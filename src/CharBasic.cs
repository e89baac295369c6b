/// <summary>
/// A character of the character table: its code (the unique code and a last digit for the grade),
/// name and type.
/// </summary>
public class CharBasic
{
    public int _code;
    public string _name;
    public int _type;

    public int GetUniqueCode()
    {
        return _code / 10;
    }
}
