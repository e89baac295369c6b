using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tournament's cheer status window, opened by the cheer status button: the user's cheers, a
/// group and its cheered player a line, and their count against the limit. Its script is not in
/// the first commit: this receives the messages that the button sends.
/// </summary>
public class ArenaTournamentCheerStatusWindow : MonoBehaviour
{
    public GameObject _objectCheerCount;
    public GameObject _objectCheerList;

    /// <summary>
    /// The opener's kind of window; the cheer status button sends 0.
    /// </summary>
    private int _openWindowType = 0;

    void SetOpenWindowType(int _openWindowType)
    {
        this._openWindowType = _openWindowType;
    }

    void SetData()
    {
        _objectCheerCount.SendMessage("SetText", string.Format("{0}/{1}", ArenaTournamentManager.GetCurrentCheerCount(), ArenaTournamentData.GetMaxCheerGroupCount()));

        List<int> _groups = new List<int>(ArenaTournamentManager.CheerInfoTable.Keys);
        _groups.Sort();
        List<string> _lines = new List<string>();
        foreach (int _group in _groups)
        {
            _lines.Add(ArenaTournamentManager.GetGroupTitle(_group, ArenaTournamentMatchRoundType.ATMRT_ROUND_GROUP) + ": " + ArenaTournamentManager.GetCheerInfo(_group).PlayerName);
        }
        _objectCheerList.SendMessage("SetText", string.Join("\n", _lines));
    }

    public void OnClickClose()
    {
        gameObject.SetActive(false);
    }
}
