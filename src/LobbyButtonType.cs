/// <summary>
/// The lobby's menu buttons that can carry a new-menu mark.
/// </summary>
public enum LobbyButtonType
{
    LBT_CAMPAIGN_SPINOFF = 0,
}
