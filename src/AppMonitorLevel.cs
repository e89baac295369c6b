/// <summary>
/// The levels that AppMonitor reports, by build index: the battle scene (7) holds the battle's
/// ready screen and its result.
/// </summary>
public enum AppMonitorLevel
{
    AML_LOBBY = 6,
    AML_BATTLE_RESULT = 7,
}
