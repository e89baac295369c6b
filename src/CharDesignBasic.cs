/// <summary>
/// How a character (in one costume) looks: its icon, card and illustration names.
/// </summary>
public class CharDesignBasic
{
    public int _costumeCode;
    public string _uiIconImageName;
    public string _uiCardImageName;
    public string _npcPrefeb;
}
