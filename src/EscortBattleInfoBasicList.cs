/// <summary>
/// Escort battle settings.
/// </summary>
public class EscortBattleInfoBasicList
{
    public int _dailyChargeEscortEnergy; // escort energy refilled each day
    public int _escortBattleLoseScript; // the battle talk step that a lost escort battle plays
}
