using UnityEngine;

/// <summary>
/// The user's arena standing (rating, top rating, rank, wins and losses, tier) and the button that
/// opens the list of tier rewards.
/// </summary>
public class ArenaRewardInfoContain : MonoBehaviour
{
    public UILabel _labelInfo;
    public GameObject _objectRewardListWindow;

    void SetInfo()
    {
        ArenaBattleTierBasic _tierBasic = ArenaManager.GetCurrentArenaTierBasic();
        _labelInfo.text = string.Format(LocalTextData.GetLocalText(8806), ArenaManager.GetArenaRating(), ArenaManager.GetArenaTopRating(),
            ArenaManager.GetArenaRank(), ArenaManager.GetTotalWinCount(), ArenaManager.GetTotalLoseCount(), _tierBasic == null ? "-" : _tierBasic._tierName);
    }

    void OnClickRewardList()
    {
        _objectRewardListWindow.SetActive(true);
        _objectRewardListWindow.SendMessage("SetData");
    }
}
