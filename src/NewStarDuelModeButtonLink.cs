/*
 * Drives the New Star Duel entry in the PvP mode menu. OnEnable sets the title, info and a caution
 * label from NewStarDuelData, and OnClick fades to black and then swaps the PvP menu for the New
 * Star Duel main window. The caution button is hidden first. It is shown when the data is missing,
 * when the open flag is 0, when the stage lookup fails, or when campaign progress is at or below
 * the required stage.
 */
using UnityEngine;

public class NewStarDuelModeButtonLink : MonoBehaviour
{
    public GameObject _objectPvpModeMenu;
    public GameObject _objectNewStarDuelMainWindow;
    public GameObject _objectCautionButton;
    public GameObject _objectTitle;
    public GameObject _objectInfo;

    private void OnEnable()
    {
        _objectCautionButton.SetActive(false);


        NewStarDuelBattleModeData _data = NewStarDuelData.GetData();

        if (_data == null)
        {
            _objectCautionButton.SetActive(true);
            return;
        }

        // A zero open flag shows the dummy title and info texts from the data, with a fixed
        // caution text.
        if (_data._openNewStarDuelMode == 0)
        {
            _objectTitle.SendMessage("SetText", _data._dummyTitleText);
            _objectInfo.SendMessage("SetText", _data._dummyInfoText);

            _objectCautionButton.SetActive(true);
            _objectCautionButton.SendMessage("SetText", LocalTextData.GetLocalText(5023));
        }
        else
        {
            _objectTitle.SendMessage("SetText", LocalTextData.GetLocalText(2859));
            _objectInfo.SendMessage("SetText", LocalTextData.GetLocalText(2854));

            // _season and _level stay 0, so the progress check and the stage lookups use season 0,
            // and the label text is always 1191.
            int _season = 0;
            int _level = 0;
            int _newStarDuelStage = NewStarDuelData.GetData()._newStarDuelPlayLimitCampaignStage;

            // The caution is shown only while the player's stage number is at or below the limit
            // stage. Past it, no caution appears.
            if (UserCampaignManager.GetStageNumber(_season, _level) <= _newStarDuelStage)
            {
                CampaignModeBattleBasic _battleBasic = CampaignModeData.Data(_season).GetCampaignBattleBasicByNumber(_newStarDuelStage, false);
                int _chapterNum = _battleBasic._chapterIndex;
                int _stageNum = CampaignModeData.Data(_season).GetChapterStageNumberByNumber(_newStarDuelStage);

                // int.MaxValue from the lookup is treated as not found, and text 1466 is shown
                // instead.
                if(_stageNum == int.MaxValue)
                {
                    _objectCautionButton.SetActive(true);
                    _objectCautionButton.SendMessage("SetText", LocalTextData.GetLocalText(1466));
                    return;
                }

                string _chapterLevel = string.Empty;                
                if (_level == 0)
                {
                    _chapterLevel = string.Format("[{0}]", LocalTextData.GetLocalText(1191));
                }
                else
                {
                    _chapterLevel = string.Format("[{0}]", LocalTextData.GetLocalText(1192));
                }

                string _message = LocalTextData.GetLocalText(1467);
                // For example, chapter 3, stage 5 and label "[L]" give "[L] 3-5". In the template,
                // "$" becomes the season text and "@" becomes this string.
                string _chapter = string.Format("{2} {0}-{1}", _chapterNum, _stageNum, _chapterLevel);
                _message = _message.Replace("$", CampaignModeData.Data(_season).GetSeasonLocalText());
                _message = _message.Replace("@", _chapter);

                _objectCautionButton.SetActive(true);
                _objectCautionButton.SendMessage("SetText", _message);
            }            
        }
        
    }

    public void OnClick()
    {
        // Passes OnClickProcess to BlackScene as a callback instead of swapping the windows here.
        BlackScene.instance.SetFadeIn(OnClickProcess);
       
    }

    void OnClickProcess()
    {
        _objectPvpModeMenu.SetActive(false);
        _objectNewStarDuelMainWindow.SetActive(true);
    }
}
