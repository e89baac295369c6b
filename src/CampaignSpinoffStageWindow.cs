/*
 * Drives the stage panel of a spin-off campaign chapter. SetCampaignSpinoffChapter fills the stage
 * grid and the chapter labels, and starts a per-second countdown for limited chapters.
 * OnStageSelect then shows the chosen stage's background, NPC story, first-win reward, required
 * characters and battle button. Most UI work goes by SendMessage to child objects set in the
 * inspector fields. The chapter must be set before a stage is selected, because the reward, button
 * and battle checks read both _chapterBasic and _campaignBattleBasic.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class CampaignSpinoffStageWindow : MonoBehaviour
{
    // instance
    public GameObject _objectGrid = null;
    public GameObject _objectLimitedTimeLabel = null;
    public GameObject _objectChapterLabel = null;
    public GameObject _objectChapterNameLabel = null;
    public GameObject _objectTitleSort = null;
    public GameObject _objectStageStarter = null;

    public GameObject _objectNpcStroy = null;
    /// <summary>
    /// Local position given to the first-reward icon when CreateIcon builds it.
    /// </summary>
    public Vector3 _rewardIconFirstPos;
    public GameObject _objectBattleButton = null;
    public GameObject _objectCoutionText = null;
    public GameObject _objectClear = null;
    public Transform _transformFirstReward = null;
    public GameObject _objectFirstRewardLabel = null;
    /// <summary>
    /// Local position of the reward label after CreateIcon moves it under the icon.
    /// </summary>
    public Vector3 _labelRewardPos;
    public GameObject _objectMustChar = null;
    public GameObject _objectMustCharLabel = null;
    public GameObject _objectContainBackgoundMap = null;
    public GameObject _objectWindowffect = null;
    public GameObject _objectWindowLineffect = null;

    public float _fadeSec = 0.5f;

    /// <summary>
    /// Built once by CreateIcon and reused for every later stage.
    /// </summary>
    private GameObject _objectFirstRewardIcon = null;
    private CampaignSpinoffChapterBasic _chapterBasic = null;

    // リアルタイム関連
    StringBuilder _sb = new StringBuilder();

    // buttonのスプライト名
    public string _normalButton = string.Empty;
    public string _disableButton = string.Empty;

    /// <summary>
    /// Stage currently shown; null until OnStageSelect runs, which OnStageBattleClick checks before
    /// doing anything.
    /// </summary>
    private CampaignSpinoffBattleBasic _campaignBattleBasic = null;

    void OnDisable()
    {
        // レベル違いなら制御不要.
        if(true == LoadingManager.IsNotChangeLevel()){
            return;
        }
        _objectWindowffect.SetActive(false);
        _objectWindowLineffect.SetActive(false);
    }

    void SetCampaignSpinoffChapter(CampaignSpinoffChapterBasic _basic)
    {
        // Stored before the null check, so a null chapter also clears the stored one and later
        // StageAutoSelect calls return at once.
        _chapterBasic = _basic;

        if (null == _chapterBasic)
        {
            GameUtil.Log("CampaignSpinoffStageWindow : _chapterBasic is null");
            return;
        }

        _objectGrid.SetActive(true);

        _objectGrid.SendMessage("SetCampaignList" , _chapterBasic);

        // たくさんの機能が入る部分は、一つの機能ごとにobjectにして
        // SendMessageを送るように

        if (CampaignSpinoffTypeCode.CSTC_STORY == _chapterBasic._type)
        {
            // Text 6911 with its "@" replaced by the label for the chapter type; a type other than
            // these two leaves the label as it was.
            _objectChapterLabel.SendMessage("SetText", LocalTextData.GetLocalText(6911).Replace("@", LocalTextData.GetLocalText(6903)));
        }
        else if(CampaignSpinoffTypeCode.CSTC_LIMITED == _chapterBasic._type)
        {
            _objectChapterLabel.SendMessage("SetText", LocalTextData.GetLocalText(6911).Replace("@", LocalTextData.GetLocalText(6905)));
        }

        _objectChapterNameLabel.SendMessage("SetText", _chapterBasic._chapterName);

        // 制限時間の処理
        SetTimeLimit();
        // Turned on for each chapter shown; OnDisable turns them off again.
        _objectWindowffect.SetActive(true);
        _objectWindowLineffect.SetActive(true);
    }

    void SetTargetStageByBasic(CampaignSpinoffBattleBasic _battleBasic)
    {
        // グリッドに選ぶ処理を送る
        _objectGrid.SendMessage("OnStageSelectGridItem" , _battleBasic);
    }

    void OnStageSelect(CampaignSpinoffBattleBasic _battleBasic)
    {
        // Stored first because SetRewardIcon, SetBattleButton and later OnStageBattleClick read
        // this field, not the argument.
        _campaignBattleBasic = _battleBasic;

        //背景
        _objectContainBackgoundMap.SendMessage("ChangeSpriteByPath", BackgroundMapData.GetUiMapPath(_campaignBattleBasic._battleMapIndex));

        // NpcStroy
        OnStroy(_campaignBattleBasic._storyDataListCode);

        // 初回報酬アイコン
        SetRewardIcon();

        // 戦闘ボタン
        SetBattleButton();

        // ステージ進行に必須なキャラ
        _objectMustChar.SetActive(false);
        // Both are hidden first, so a stage without required characters does not keep the list
        // from the previous stage.
        _objectMustCharLabel.SetActive(false);
        if(0 != _battleBasic.GetMustCharCodeList().Count)
        {
            _objectMustChar.SetActive(true);
            _objectMustCharLabel.SetActive(true);
            _objectMustChar.SendMessage("SetMustCharList", _battleBasic.GetMustCharCodeList());
            _objectMustChar.SendMessage("CheckMustCharByInven");
        }
    }

    void OnStroy(int _code)
    {
        // The story data is looked up by code and passed to the NPC object's ShowNpc as the lookup
        // returns it.
        StoryDataBasic _storyDataBasic = StoryData.GetStoryDataBasicByCode(_code);
        _objectNpcStroy.SendMessage("ShowNpc", _storyDataBasic);
    }

    void SetRewardIcon()
    {
        // CreateIcon has to run first, since _objectFirstRewardIcon is null until the first call
        // builds it.
        CreateIcon();
        // The clear mark and the icon start hidden, so a stage without a first-win box shows
        // neither.
        _objectClear.SetActive(false);
        _objectFirstRewardIcon.SetActive(false);

        if (null != _campaignBattleBasic)
        {
            // 初回報酬
            RandomBoxBasic _randomBasic = null;

            _randomBasic = RandomBoxData.GetRandomBoxBasic(_campaignBattleBasic.GetFirstWinRandomBoxCode());
            if (null != _randomBasic)
            {
                // _stageNumberのスポットまで進んだらクリア判定
                _objectFirstRewardIcon.SetActive(true);
                _objectFirstRewardIcon.SendMessage("SetRandomBoxBasic", _randomBasic);

                // The mark shows when the stage number is below the chapter number stored by
                // UserCampaignSpinoffManager. For example, with 3 stored, stages 1 and 2 show it
                // and stage 3 does not.
                if (_campaignBattleBasic._stageNumber < UserCampaignSpinoffManager.GetChapterNumber(_chapterBasic._index))
                {
                    _objectClear.SetActive(true);
                }
            }
        }
    }

    void StageAutoSelect()
    {
        if(null == _chapterBasic)
        {
            return;
        }

        // 途中からステージを開始させる.
        int _chapterCurrentNo = UserCampaignSpinoffManager.GetChapterNumber(_chapterBasic._index);
        // Looks for the battle whose stage number equals the stored chapter number.
        CampaignSpinoffBattleBasic _battleBasic = null;
        for(int n = 0 ; n < _chapterBasic._campaignModeBattleList.Count;++n)
        {
            _battleBasic = _chapterBasic._campaignModeBattleList[n];
            if(_chapterBasic._campaignModeBattleList[n]._stageNumber == _chapterCurrentNo)
            {
                break;
            }
        }

        // If no stage number matches, the loop leaves the last battle of the list in _battleBasic,
        // so that one is selected; only an empty list selects nothing.
        if(null != _battleBasic)
        {
            SetTargetStageByBasic(_battleBasic);
        }
    }

    void SetBattleButton()
    {
        // Both start hidden; exactly one of them is shown by the branches below.
        _objectCoutionText.SetActive(false);
        _objectBattleButton.SetActive(false);
        // Read from _chapterBasic, so a chapter must be set before any stage is selected.
        int _limitLevel = _chapterBasic._levelLimit;

        // The level limit is checked before stage progress, so a low level shows this message even
        // for a locked stage. For example, limit 20 at level 15 shows "20 " followed by text 1277.
        if (UserDataManager.UserData.GetLevel() < _limitLevel)
        {
            // 受け付けない

            _objectCoutionText.SetActive(true);
            _objectCoutionText.SendMessage("SetText"
                , string.Format("{0} {1}", _limitLevel, LocalTextData.GetLocalText(1277))
            );
        }
        else if (_campaignBattleBasic._stageNumber > UserCampaignSpinoffManager.GetChapterNumber(_chapterBasic._index))
        {
            // 受け付けない
            _objectCoutionText.SetActive(true);
            // Stage ahead of the stored chapter number; for example, with 3 stored, stage 4 gets
            // text 1194 and no button.
            _objectCoutionText.SendMessage("SetText", LocalTextData.GetLocalText(1194));
        }
        else
        {
            _objectBattleButton.SetActive(true);
            // Text 6912 with "@" replaced by the stage number.
            string _text = LocalTextData.GetLocalText(6912).Replace("@", _campaignBattleBasic._stageNumber.ToString());
            _objectBattleButton.SendMessage("SetText", _text);

            // ボタンの_normalButton
            string _sprite = _normalButton;

            // 必要キャラを持ってない
            if (false == UserCampaignSpinoffManager.IsCheckInventory(_campaignBattleBasic.GetMustCharCodeList()))
            {
                // The button stays shown with the disabled sprite; OnStageBattleClick repeats the
                // same inventory check and refuses the battle.
                _sprite = _disableButton;
            }

            _objectBattleButton.SendMessage("ChangeSpriteByName", _sprite);
        }
    }

    void OnSelectTrigger(uint _type)
    {
        if (null == FindObjectManager.instance)
        {
            return;
        }

        // Opens a card viewer for the current stage's first-win random box.
        FindObjectManager.instance.SetViewer(new ViewerCardInfo(ViewerCardType.CARD_RANDOM_INFO, _campaignBattleBasic.GetFirstWinRandomBoxCode(), 1, 0, 0, null, null, "OnCompleteClose", false));
    }

    /// <summary>
    /// Checks run in order, and any failure returns early. They are: no stage selected, the
    /// inventory-capacity popup, missing required characters, and, for limited chapters, an event
    /// that is not live. Only then is the battle-repeat state reset and the stage sent to
    /// StageBattleReady.
    /// </summary>
    public void OnStageBattleClick()
    {
        // ステージ未受信.
        if (null == _campaignBattleBasic)
        {
            return;
        }

        // 戦闘開始時にポップアップ
        if((null != InventoryMaxCheckManager.instance) && !InventoryMaxCheckManager.instance.IsOpenAbleByBattleStartInven())
        {
            // Returns when the manager exists and refuses; with no manager this check passes.
            return;
        }

        // 必須キャラの送信.
        // 持っていない場合.
        if (false == UserCampaignSpinoffManager.IsCheckInventory(_campaignBattleBasic.GetMustCharCodeList()))
        {
            if (FindObjectManager.instance)
            {
                FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(6910), null, MsgBoxType.MSG_SHADOW_OK));
            }
            return;
        }

        // イベントチェック.
        if (CampaignSpinoffTypeCode.CSTC_LIMITED == _chapterBasic._type) 
        {
            // SvTimeをもとにスタート判定.
            if (true == _chapterBasic.IsPlayAble())
            {
                // Event kind 6 with the chapter index is the same lookup SetTimeLimit uses. The
                // live check runs only when IsPlayAble is true and event data exists; otherwise
                // the flow continues to the battle.
                EventDateData _eventData = EventDateManager.GetEventDateData(6, _chapterBasic._index);

                if (null != _eventData)
                {
                    // サーバー時間と比較してイベント開催中かどうか.
                    if (false == _eventData.IsLiveEvent())
                    {
                        // 開催してない.
                        if (FindObjectManager.instance)
                        {
                            FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(6913), null, MsgBoxType.MSG_SHADOW_OK));
                        }
                        return;
                    }
                }
            }
        }

        if(BattleRepeatManager.IsBattleRepeat()) 
        {
            // An active battle repeat is reset before the new battle is started.
            BattleRepeatManager.Initialize();
        }

        _objectStageStarter.SendMessage("StageBattleReady" , _campaignBattleBasic);
    }

    void SendMessageBox(MessageBoxData _data)
    {
        // Shows the given message box only when FindObjectManager.instance exists; otherwise it is
        // dropped.
        if (FindObjectManager.instance)
        {
            FindObjectManager.instance.SetMessageBox(_data);
        }
    }

    void CreateIcon()
    {
        // 報酬アイテム
        if (null == _objectFirstRewardIcon) 
        {
            // Loaded from Resources and instantiated once; later calls keep the same icon.
            _objectFirstRewardIcon = Instantiate( Resources.Load("Prefabs/Icon/ItemIcon" , typeof(GameObject)) as GameObject , Vector3.zero , Quaternion.identity );
            Transform _iconItemTransform = _objectFirstRewardIcon.transform;
            _iconItemTransform.parent = _transformFirstReward;
            _iconItemTransform.localScale = new Vector3( 0.65f , 0.65f , 1f );

            // 座標セット.
            _iconItemTransform.localPosition = _rewardIconFirstPos;

            // ラベル
            Transform _labelTransform = _objectFirstRewardLabel.transform;
            // The label is moved under the icon, so it follows the icon's position and is hidden
            // along with it.
            _labelTransform.parent = _iconItemTransform;
            _labelTransform.localPosition = _labelRewardPos;

            _objectFirstRewardIcon.SetActive(true);
            // This window is registered as the icon's event target.
            _objectFirstRewardIcon.SendMessage("SetEventTrigger" , gameObject);
            _objectFirstRewardIcon.SendMessage("SetUniqueIndex" , GameUtil.ParseUInt(2u));

            _objectFirstRewardLabel.SetActive(true);
        }
    }

    // リアルタイムの表示
    void SetTimeLimit()
    {
        // A countdown of the chapter shown before stops, so only this chapter's time shows.
        StopCoroutine("SetRemainTimeProcess");
        // Hidden until the countdown's first tick sets its text, and it stays hidden for
        // non-limited chapters.
        _objectLimitedTimeLabel.SetActive(false);

        // 本編だったら、常時表示に
        if (CampaignSpinoffTypeCode.CSTC_LIMITED != _chapterBasic._type)
        {
            // Non-limited chapters show no countdown, but the title objects are still re-sorted.
            _objectTitleSort.SendMessage("Sort");
            return;
        }

        EventDateData _eventData = EventDateManager.GetEventDateData(6, _chapterBasic._index);

        if (null == _eventData)
        {
            // A limited chapter without event data hides the whole window.
            gameObject.SetActive(false);
            return;
        }

        // Started by name, so StopCoroutine("SetRemainTimeProcess") above can stop it.
        StartCoroutine("SetRemainTimeProcess", _eventData.GetEventRemainSec());
    }

    IEnumerator SetRemainTimeProcess(long _remainSec)
    {
        // The texts are fetched once per countdown, not on every tick.
        string _frontText = LocalTextData.GetLocalText(6546);
        string _day = LocalTextData.GetLocalText(11);
        string _time = LocalTextData.GetLocalText(10);
        string _min = LocalTextData.GetLocalText(9);
        string _lowSec = LocalTextData.GetLocalText(1418);

        while (true)
        {
            _sb.Length = 0;

            // At zero the label shows text 6906 and the countdown ends. The check comes before the
            // decrement, so a start value of 0 shows it at once.
            if (0 == _remainSec)
            {
                _objectLimitedTimeLabel.SetActive(true);
                _objectLimitedTimeLabel.SendMessage("SetText", LocalTextData.GetLocalText(6906));
                yield break;
            }

            // The remaining seconds are split with GameUtil, and the largest non-zero unit decides
            // which parts follow the front text.
            int _remainDay = GameUtil.GetRemainDay(_remainSec);
            int _remainHour = GameUtil.GetRemainHour(_remainSec);
            int _remainMinute = GameUtil.GetRemainMin(_remainSec);

            _sb.Append(_frontText);
            // For example, 0 days, 2 hours and 5 minutes give the front text, "2" with the hour
            // text, a space, then "5" with the minute text. Under a minute, only text 1418 follows
            // the front text.
            if (0 < _remainDay)
            {
                _sb.Append(_remainDay.ToString()).Append(_day);
                _sb.Append(" ").Append(_remainHour.ToString()).Append(_time);
                _sb.Append(" ").Append(_remainMinute.ToString()).Append(_min);
            }
            else if (0 < _remainHour)
            {
                _sb.Append(_remainHour.ToString()).Append(_time);
                _sb.Append(" ").Append(_remainMinute.ToString()).Append(_min);
            }
            else if (0 < _remainMinute)
            {
                _sb.Append(_remainMinute.ToString()).Append(_min);
            }
            else
            {
                _sb.Append(_lowSec);
            }

            _objectLimitedTimeLabel.SetActive(true);
            _objectLimitedTimeLabel.SendMessage("SetText", _sb.ToString());
            // The title objects are re-sorted after each text change.
            _objectTitleSort.SendMessage("Sort");

            // One step per loop; WaitForSeconds uses scaled game time, so the count follows
            // Time.timeScale.
            --_remainSec;
            yield return new WaitForSeconds(1.0f);
        }
    }
}
