using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The battle ready screen of the battle scene (its script is not in the first commit), shown
/// before a campaign or spin-off stage: the user's deck (at first the first characters of the
/// inventory up to the mode's limit), the saved decks from the server, the main buttons, the state
/// tip and the sort window. A tap chooses a saved deck, saves the deck or a deck's name, buys a
/// slot, adds or removes a character, sorts the list, or starts the battle, which the battle
/// stand-in then plays with the deck.
/// </summary>
public class BattleReadyExtendWindow : MonoBehaviour
{
    public GameObject _objectMainButtons;
    public GameObject _objectStateTip;
    public GameObject _objectSortWindow;
    public GameObject _objectBattle;
    public UILabel _labelCharList;
    public UILabel _labelDeckSlotList;
    public UIInput _inputDeckName;
    public string _colorCurrent = "[ffffff]";
    public string _colorWarning = "[ff0000]";

    private BattleReadyState _state = BattleReadyState.BRS_MAIN;
    private List<CharInvenBasic> _charList = new List<CharInvenBasic>();

    /// <summary>
    /// The battles whose deck the user sets on this screen: a campaign or spin-off stage.
    /// </summary>
    public static bool IsReadyMode()
    {
        return BattleRepeatManager.IsSupportRepeatPlayMode();
    }

    void Start()
    {
        if (!IsReadyMode())
        {
            gameObject.SetActive(false);
            return;
        }
        BattlePlayData _playData = BattlePlayManager.GetOwnerPlayData();
        _playData.SetDeckByInvenIndexList(CharInvenManager.GetInvenList().Take(BattlePlayManager.GetMaxDeckCharCountLimit()).Select(x => x._invenIndex).ToList());
        CharDeckManager.SetOriginalDeck(_playData.GetDeckInvenIndexList());
        _objectMainButtons.SendMessage("SetMainButtons");
        _objectSortWindow.SendMessage("SetInvenType", BattleReadyExtendInvenSortType.BREIST_CHAR);
        SetState(BattleReadyState.BRS_MAIN);
        UpdateCharList();
        WebServerModule.instance.Request(new CharDeckListRequest(UpdateDeckSlotList));
    }

    void SetState(BattleReadyState _newState)
    {
        _state = _newState;
        _objectMainButtons.SendMessage("SetButtonSelect", _state);
        UpdateStateTip();
    }

    /// <summary>
    /// The tip counts the deck against the mode's limit, the count in the warning colour while the
    /// deck holds more than the limit.
    /// </summary>
    void UpdateStateTip()
    {
        BattleReadyExtendStateTip _tip = _objectStateTip.GetComponent<BattleReadyExtendStateTip>();
        _tip._bbCurrent = IsOverLimit() ? _colorWarning : _colorCurrent;
        _tip._bbLimit = _colorCurrent;
        _objectStateTip.SendMessage("ChangeStateByHelp", _state == BattleReadyState.BRS_MAIN ? BattleReadyState.BRS_CHAR_CHANGE : _state);
    }

    bool IsOverLimit()
    {
        return BattlePlayManager.GetOwnerPlayData().GetDeckCharDataCount(true) > BattlePlayManager.GetMaxDeckCharCountLimit();
    }

    public void OnClickCharChange()
    {
        SetState(BattleReadyState.BRS_CHAR_CHANGE);
    }

    /// <summary>
    /// Adds the character of this inventory index to the deck, or takes it out.
    /// </summary>
    public void OnClickChar(int _invenIndex)
    {
        List<uint> _deck = BattlePlayManager.GetOwnerPlayData().GetDeckInvenIndexList();
        if (!_deck.Remove((uint)_invenIndex))
        {
            _deck.Add((uint)_invenIndex);
        }
        BattlePlayManager.GetOwnerPlayData().SetDeckByInvenIndexList(_deck);
        SetState(BattleReadyState.BRS_CHAR_CHANGE_SELECT);
        UpdateCharList();
    }

    public void OnClickSaveDeck()
    {
        SetState(BattleReadyState.BRS_SAVE_DECK_SELECT);
    }

    /// <summary>
    /// The saved deck of this slot becomes the deck.
    /// </summary>
    public void OnClickDeckSlot(int _slot)
    {
        CustomDeckBasic _basic = CharDeckManager.GetCustomDeckBasicByKey(_slot);
        if (_basic == null)
        {
            return;
        }
        BattlePlayManager.GetOwnerPlayData().SetDeckByInvenIndexList(_basic.GetDeckList());
        SetState(BattleReadyState.BRS_MAIN);
        UpdateCharList();
    }

    /// <summary>
    /// The deck is saved in this slot.
    /// </summary>
    public void OnClickSaveDeckSlot(int _slot)
    {
        CustomDeckBasic _basic = CharDeckManager.GetCustomDeckBasicByKey(_slot);
        if (_basic == null)
        {
            return;
        }
        _basic.SetDeckList(BattlePlayManager.GetOwnerPlayData().GetDeckInvenIndexList());
        WebServerModule.instance.Request(new CharDeckSave(_basic, UpdateDeckSlotList));
    }

    /// <summary>
    /// The slot takes the name typed in the name field.
    /// </summary>
    public void OnClickRenameDeck(int _slot)
    {
        CustomDeckBasic _basic = CharDeckManager.GetCustomDeckBasicByKey(_slot);
        if (_basic == null)
        {
            return;
        }
        _basic.SetNewName(_inputDeckName.value);
        WebServerModule.instance.Request(new CharDeckNameSaveRequest(new List<int> { _slot }, UpdateDeckSlotList));
    }

    public void OnClickBuySlot()
    {
        WebServerModule.instance.Request(new BuySaveUserDeckSlotRequest(UpdateDeckSlotList));
    }

    void OnCharChanageByCharSortCommit()
    {
        UpdateCharList();
    }

    void OnFriendChanageByFriendSortCommit()
    {
        UpdateCharList();
    }

    /// <summary>
    /// The user's characters in the chosen order, those in the deck marked.
    /// </summary>
    void UpdateCharList()
    {
        IEnumerable<CharInvenBasic> _list = CharInvenManager.GetInvenList();
        bool _descending = UserDataManager.BattleCharInvenSortDescending;
        switch ((CharSortType)UserDataManager.BattleCharInvenSortType)
        {
            case CharSortType.CIST_BATTLE_LEVEL:
                _list = _descending ? _list.OrderByDescending(x => x._level) : _list.OrderBy(x => x._level);
                break;
            case CharSortType.CIST_BATTLE_COST:
                _list = _descending ? _list.OrderByDescending(x => Cost(x)) : _list.OrderBy(x => Cost(x));
                break;
            case CharSortType.CIST_MUST:
                CampaignSpinoffBattleBasic _basic = BattlePlayManager.GetCampaignSpinoffBattleBasic();
                List<int> _mustList = _basic == null ? new List<int>() : _basic.GetMustCharCodeList();
                _list = _list.OrderByDescending(x => _mustList.Contains(x.GetUniqueCode()));
                break;
            default:
                _list = _list.OrderByDescending(x => x.GetGrade());
                break;
        }
        _charList = _list.ToList();
        List<uint> _deck = BattlePlayManager.GetOwnerPlayData().GetDeckInvenIndexList();
        _labelCharList.text = string.Join("\n", _charList.Select(x => x._invenIndex + " " + CharInfoData.GetCharBasicByCode(x._code)._name + " Lv " + x._level + (_deck.Contains(x._invenIndex) ? " (deck)" : string.Empty)));
    }

    static int Cost(CharInvenBasic _inven)
    {
        return CharInfoData.GetCharBasicByCode(_inven._code)._star;
    }

    void UpdateDeckSlotList()
    {
        _labelDeckSlotList.text = string.Join("\n", CharDeckManager.GetCustomDeckList().Select(x => "Slot " + x.GetSlotNumber() + " " + x.GetSlotName() + " (" + x.GetDeckList().Count + ")"));
    }

    /// <summary>
    /// Starts the battle with the deck: an empty deck, or one past the mode's limit, starts nothing
    /// and the tip shows the count. A spin-off stage asks the server first.
    /// </summary>
    public void OnClickStart()
    {
        BattlePlayData _playData = BattlePlayManager.GetOwnerPlayData();
        if (_playData.GetDeckCharDataCount(true) == 0 || IsOverLimit())
        {
            SetState(BattleReadyState.BRS_CHAR_CHANGE);
            return;
        }
        if (BattlePlayManager.IsCampaignSpinoffBattleMode())
        {
            WebServerModule.instance.Request(new UserCampaignSpinoffStageStartRequest(_playData._charDataList, gameObject, StartBattle));
            return;
        }
        StartBattle();
    }

    void StartBattle()
    {
        SetState(BattleReadyState.BRS_BATTLE_START);
        gameObject.SetActive(false);
        _objectBattle.SendMessage("OnBattleReadyStart");
    }

    void OnFailStartCampaignSpinoffTimeOver()
    {
        if (FindObjectManager.instance)
        {
            FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(6913), null, MsgBoxType.MSG_SHADOW_OK));
        }
    }
}
