/// <summary>
/// Escort battle settings.
/// </summary>
public class EscortBattleInfoBasicList
{
    public int _dailyChargeEscortEnergy; // escort energy refilled each day
}
