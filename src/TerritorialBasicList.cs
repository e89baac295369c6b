/// <summary>
/// Territory battle settings.
/// </summary>
public class TerritorialBasicList
{
    public int _territorialMovementCount; // territory clears each day
}
