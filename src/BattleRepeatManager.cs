/// <summary>
/// The repeat battle: whether the battles now run one after another by themselves.
/// </summary>
public static class BattleRepeatManager
{
    static bool _isBattleRepeat = false;

    public static bool IsBattleRepeat()
    {
        return _isBattleRepeat;
    }

    public static void Initialize()
    {
        _isBattleRepeat = false;
    }

    /// <summary>
    /// What the repeat does after this battle: it goes on while the battles repeat.
    /// </summary>
    public static BattleRepeatState GetStateCheckAbleNextBattle()
    {
        return _isBattleRepeat ? BattleRepeatState.BRS_ING : BattleRepeatState.NONE;
    }

    static int _endAppQuit = 0;

    /// <summary>
    /// 1 when the app quits as the repeat stops.
    /// </summary>
    public static int GetEndAppQuit()
    {
        return _endAppQuit;
    }

    /// <summary>
    /// The modes whose battles may repeat: the campaign's and the spin-off's stages.
    /// </summary>
    public static bool IsSupportRepeatPlayMode()
    {
        return BattlePlayManager.IsCampaignBattleModeAllSeason() || BattlePlayManager.IsCampaignSpinoffBattleMode();
    }
}
