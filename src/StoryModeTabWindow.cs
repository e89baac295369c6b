/*
 * Shows the season 2 and spinoff tabs only when their open values, read once in Awake, are
 * nonzero. After each enable it sends Sort to this object, so the layout uses the new tab
 * visibility.
 */
using UnityEngine;

public class StoryModeTabWindow : MonoBehaviour
{
    public GameObject _objectSeason2TabButton;
    public GameObject _objectSpinoffTabButton;

    private int _seasonOpenPlag;
    private int _spinoffOpenPlag;

    void Awake()
    {
        _seasonOpenPlag = CampaignModeData.Data((int)CampaignModeSeasonType.CMST_SEASON_2).GetCampaignSeasonModeData()._openCampaignSeason;
        _spinoffOpenPlag = CampaignSpinoffModeData.GetCampaignSpinoffChapterBasicList()._modeOpen;
    }

    void OnEnable()
    {
        _objectSeason2TabButton.SetActive(_seasonOpenPlag != 0);
        _objectSpinoffTabButton.SetActive(_spinoffOpenPlag != 0);

        gameObject.SendMessage("Sort");
    }
}
