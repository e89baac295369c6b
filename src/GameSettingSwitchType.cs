/// <summary>
/// The game settings that are switched on or off.
/// </summary>
public enum GameSettingSwitchType
{
    GGST_QUEST_ALARM = 0,
    GGST_VIBRATION,
    GGST_VOICE,
}
