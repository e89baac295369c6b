/// <summary>
/// GetData returns the NewStarDuelBattleModeData object, read from its XML on first call and
/// cached; a null result is reloaded on the next call.
/// </summary>
public static class NewStarDuelData
{
    private static NewStarDuelBattleModeData _newStarDuelBattleModeData;

    public static NewStarDuelBattleModeData GetData()
    {
        if (_newStarDuelBattleModeData == null)
        {
            _newStarDuelBattleModeData = XmlManager.LoadXML("NewStarDuelBattleModeData", typeof(NewStarDuelBattleModeData)) as NewStarDuelBattleModeData;
        }
        return _newStarDuelBattleModeData;
    }
}
