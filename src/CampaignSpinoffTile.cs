/*
 * Shows one chapter tile on the campaign selection map. SetObjectByIndex loads the chapter by
 * index and places the tile at the chapter's stored position. UpdateItem then fills the
 * thumbnails, title, focus frame and star progress, and adds a countdown and an effect for limited
 * chapters. A click passes a CampaignSpinoffLobbyData for the chapter to the object set by
 * SetEventTrigger. Limited chapters whose event data is missing or whose countdown reaches zero
 * deactivate the whole tile.
 */
using UnityEngine;
using System.Text;
using System.Collections;

/**
 * @class CampaignSpinoffTile
 * @brief キャンペーン選択画面の一つ一つの画像
 */
public class CampaignSpinoffTile : MonoBehaviour
{
    // 現在のステージのフォーカス画像
    public GameObject _objectFocurs = null;
    // フィールド画像
    public GameObject _objectFieldSprite = null;
    // キャンペーン名
    public UILabel _labelChapterTitle = null;
    // キャンペーン絵の画像
    public GameObject _objectCharIcon = null;
    // キャンペーン絵の背景画像
    public GameObject _objectCharBackground = null;
    // 星数 
    public GameObject _objectStar = null;
    // 制限時間.
    public GameObject _objectTimeLimit = null;

    // 制限時間のエフェクト.
    private GameObject _objectLimitedEffect = null;

    // 星が空の時のスプライト名
    public string _unClearStarImgName = string.Empty;

    // 星が満タンになったら
    public string _clearStarImgName = string.Empty;

    public string _strOtherField = string.Empty;
    public string _strCurrentField = string.Empty;

    /// <summary>
    /// Null until SetObjectByIndex finds a chapter; UpdateItem then leaves its parts hidden.
    /// </summary>
    private CampaignSpinoffChapterBasic _chapterBasic = null;

    /// <summary>
    /// Receiver of OnSelectChapter; OnClickChapter reads it without a null check, so
    /// SetEventTrigger must run before any click.
    /// </summary>
    private GameObject _objectEventTrigger = null;

    /// <summary>
    /// Cleared and reused at each countdown tick.
    /// </summary>
    StringBuilder _sb = new StringBuilder();

    void SetEventTrigger( GameObject _object )
    {
        _objectEventTrigger = _object;
    }

    void SetObjectByIndex(int _index)
    {
        // A failed lookup leaves _chapterBasic null and the tile at its old position.
        _chapterBasic = CampaignSpinoffModeData.GetChapterBasicbyIndex(_index);

        if (null == _chapterBasic)
        {
            return;
        }

        // 座標
        transform.localPosition = GameUtil.GetStringByVector(_chapterBasic._objectPosition);
    }

    void UpdateItem()
    {
        // Hidden first, so a tile without a chapter shows no stars, thumbnail or countdown.
        _objectStar.SetActive(false);
        _objectCharIcon.SetActive(false);
        _objectTimeLimit.SetActive(false);

        if (null == _chapterBasic)
        {
            return;
        }

        _objectCharIcon.SetActive(true);
        // キャラ
        _objectCharIcon.SendMessage("ChangeSpriteByPath", _chapterBasic._objectThumImage);
        // 背景
        _objectCharBackground.SendMessage("ChangeSpriteByPath", _chapterBasic._objectThumImageBackground);

        // タイトル
        _labelChapterTitle.text = _chapterBasic._chapterName;

        // クライアント記録のラストプレイチャプター.
        int _lastPlayChapter = UserCampaignSpinoffManager.GetLastPlayChapterByClient();

        // Only the chapter last played, as recorded on the client, gets the focus frame and the
        // current-field sprite; all other tiles get the other-field sprite.
        if (_chapterBasic._index == _lastPlayChapter)
        {
            _objectFocurs.SetActive(true);
            _objectFieldSprite.SendMessage("ChangeSpriteByName", _strCurrentField);
        }
        else
        {
            _objectFocurs.SetActive(false);
            _objectFieldSprite.SendMessage("ChangeSpriteByName", _strOtherField);
        }

        // 星
        SetStar();

        // 期間の限定表示.
        SetTimeLimit();

        // 表示範囲外掃除、および表示.
        SetLimitedEffect();
    }

    public void OnClickChapter()
    {
        // 押せる状態かどうか.
        if (true == _objectEventTrigger.activeInHierarchy)
        {
            // Clicks act only while the trigger object is active in the hierarchy; the lobby data
            // carries this chapter and null.
            CampaignSpinoffLobbyData _lobbyData = new CampaignSpinoffLobbyData(_chapterBasic, null);
            _objectEventTrigger.SendMessage("OnSelectChapter", _lobbyData);
        }
    }

    void SetStar()
    {
        int _maxNum = _chapterBasic._campaignModeBattleList.Count;

        // The stored chapter number minus one is taken as the cleared count.
        int _currentNum = UserCampaignSpinoffManager.GetChapterNumber(_chapterBasic._index);

        // 0以下にならないように、0クランプ.
        _currentNum = Mathf.Max(0, _currentNum - 1);

        // 星.
        string _imgName = _unClearStarImgName;
        // For example, with 5 battles, a stored 6 gives 5/5 with the clear sprite, 3 gives 2/5,
        // and 0 gives 0/5 after the clamp. Only an exact match with the battle count uses the
        // clear sprite.
        if (_maxNum == _currentNum)
        {
            _imgName = _clearStarImgName;
        }

        _objectStar.SetActive(true);
        _objectStar.SendMessage("ChangeSpriteByName", _imgName);

        // 星の数を表示.
        string _star = string.Format("{0}/{1}", _currentNum, _maxNum);

        // The text reads like "2/5", and the star object is then re-sorted.
        _objectStar.SendMessage("SetText",_star);
        _objectStar.SendMessage("Sort");
    }

    // リアルタイムの表示.
    void SetTimeLimit() 
    {
        // A countdown started by an earlier update stops, so only this chapter's time shows.
        StopCoroutine("SetRemainTimeProcess");
        // 本編だったら常時表示なので、下記処理不要.
        if(CampaignSpinoffTypeCode.CSTC_LIMITED != _chapterBasic._type)
        {
            // Non-limited chapters keep _objectTimeLimit hidden, as UpdateItem left it.
            return;
        }

        EventDateData _eventData = EventDateManager.GetEventDateData(6 , _chapterBasic._index);

        if (null == _eventData)
        {
            // Missing event data hides the whole tile, not only the countdown.
            gameObject.SetActive(false);
            return;
        }

        // Started by name, so the StopCoroutine above can stop it on the next update.
        StartCoroutine("SetRemainTimeProcess", _eventData.GetEventRemainSec());
    }

    IEnumerator SetRemainTimeProcess(long _remainSec)
    {
        string _frontText = LocalTextData.GetLocalText(6546);
        string _day = LocalTextData.GetLocalText(11);
        string _time = LocalTextData.GetLocalText(10);
        string _min = LocalTextData.GetLocalText(9);
        string _lowSec = LocalTextData.GetLocalText(1418);

        while (true)
        {
            _sb.Length = 0;

            if (0 == _remainSec)
            {
                // Unlike the stage window, reaching zero hides the whole tile instead of showing
                // an end text.
                gameObject.SetActive(false);
                yield break;
            }

            // The format matches the stage window countdown: the largest non-zero unit decides
            // which parts follow the front text.
            int _remainDay = GameUtil.GetRemainDay(_remainSec);
            int _remainHour = GameUtil.GetRemainHour(_remainSec);
            int _remainMinute = GameUtil.GetRemainMin(_remainSec);

            _sb.Append(_frontText);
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

            _objectTimeLimit.SetActive(true);
            _objectTimeLimit.SendMessage("SetText", _sb.ToString());

            // Counts down once per second of scaled game time.
            --_remainSec;
            yield return new WaitForSeconds(1.0f);
        }
    }

    void SetLimitedEffect()
    {
        // A missing or non-limited chapter hides an existing effect and creates none.
        if (null == _chapterBasic || CampaignSpinoffTypeCode.CSTC_LIMITED != _chapterBasic._type)
        {
            if (null != _objectLimitedEffect)
            {
                _objectLimitedEffect.SetActive(false);
            }
            return;
        }

        if (null == _objectLimitedEffect)
        {
            // Created once under the tile at its local origin and reused by later updates.
            GameObject _effectObj = Instantiate(Resources.Load("Prefabs/CampaignGUI/CampaignSpinoffLimitedEffect", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
            Transform _effectTransform = _effectObj.transform;

            _effectTransform.parent = transform;
            _effectTransform.localScale = Vector3.one;
            _effectTransform.localPosition = Vector3.zero;

            _objectLimitedEffect = _effectObj;
        }

        _objectLimitedEffect.SetActive(true);
    }
}
