using UnityEngine;

/// <summary>
/// The lobby's holder of the spin-off button (its own script is not in the first commit): on the
/// lobby's entry it asks once a session for the user's spin-off progress, marks the spin-off as new
/// for a user who has not played it yet, then shows the button, whose state reads that progress.
/// </summary>
public class CampaignSpinoffProgressLoader : MonoBehaviour
{
    public GameObject _objectButton;

    void Start()
    {
        _objectButton.SetActive(false);
        // InitChapterNumber gives every chapter number 1 when the progress arrives, so 0 means that
        // none has arrived this session.
        if (UserCampaignSpinoffManager.GetChapterNumber(CampaignSpinoffModeData.GetChapterBasicList()[0]._index) == 0)
        {
            WebServerModule.instance.Request(new UserCampaignSpinoffDataRequest(OnCompleteSpinoffData));
        }
        else
        {
            _objectButton.SetActive(true);
        }
    }

    void OnCompleteSpinoffData()
    {
        UserCampaignSpinoffManager.CheckNewSpinoffUpdate();
        _objectButton.SetActive(true);
    }
}
