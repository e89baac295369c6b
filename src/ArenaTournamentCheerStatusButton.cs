/*
 * Shows the current cheer count against the maximum cheer group count as text, toggles an issue
 * marker by whether cheering is possible, and opens the cheer status window on click.
 */
using UnityEngine;

public class ArenaTournamentCheerStatusButton : MonoBehaviour
{
    public GameObject _objectCheerStatusWindow;
    public GameObject _objectCheerStatus;
    public GameObject _objectIssue;

    private void
    SetButton()
    {
        if (_objectCheerStatus != null) {
            int maxCheerGroupCount = ArenaTournamentData.GetMaxCheerGroupCount();
            int cheerCount = ArenaTournamentManager.GetCurrentCheerCount();
            // With 2 cheers and a maximum of 5, the label is set to "2/5".
            this._objectCheerStatus.SendMessage("SetText", string.Format("{0}/{1}", cheerCount, maxCheerGroupCount));

            gameObject.SendMessage("Sort");
        }

        // Runs even when the status label is unassigned.
        SetIssue();
    }


    private void
    SetIssue()
    {
        _objectIssue.SetActive(ArenaTournamentManager.IsCheerPossible(false));
    }


    public void
    OnClickCheerStatus()
    {
        _objectCheerStatusWindow.SetActive(true);
        _objectCheerStatusWindow.SendMessage("SetOpenWindowType", GameUtil.ParseInt(0));
        _objectCheerStatusWindow.SendMessage("SetData");

        return;
    }
}
