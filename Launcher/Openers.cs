// The parts of the lobby that the first commit opens its growth windows and tooltips from, and does
// not hold (the character, inventory and equipment screens): as little as it takes for a typed line
// "OBJECT Open VALUE" to open a window with the chosen character, item or equipment, as those
// screens would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Launcher
{
    /// <summary>
    /// Opens its window and sends it each message with the value that the missing screen would
    /// send for the chosen number.
    /// </summary>
    public class Opener : MonoBehaviour
    {
        public GameObject _window;
        public List<KeyValuePair<string, Func<int, object>>> _messageList = new List<KeyValuePair<string, Func<int, object>>>();

        public void Open(int _number)
        {
            _window.SetActive(true);
            foreach (KeyValuePair<string, Func<int, object>> _message in _messageList)
            {
                if (_message.Value == null)
                    _window.SendMessage(_message.Key);
                else
                    _window.SendMessage(_message.Key, _message.Value(_number));
            }
        }
    }

    /// <summary>
    /// The growth screen's list of characters or equipment to pick from: it shows the inventory
    /// indexes that it is given, sorted by grade in the direction the window sets, and keeps the
    /// picks that the window confirms.
    /// </summary>
    public class SelectItemList : MonoBehaviour
    {
        public UILabel _label;
        public bool _isEquipment;
        public List<uint> _indexList = new List<uint>();
        public bool _isDescending;
        public int _confirmCount;
        public object _stuffList;

        void SetSortType(SortInfoData _data)
        {
            _isDescending = _data._isDescending;
        }

        void SetSortType(EquipSortInfoData _data)
        {
            _isDescending = _data._isDescending;
        }

        void Initialize(List<uint> _list)
        {
            _indexList = new List<uint>(_list);
            UpdateGridItem();
        }

        void SetStuffList(object _list)
        {
            _stuffList = _list;
        }

        int Grade(uint _index)
        {
            if (_isEquipment)
                return EquipmentInfoData.GetEquipmentByCode(EquipInvenManager.GetEquipInvenByIndex(_index)._code)._subBasic._powerGrade;
            return CharInvenManager.GetCharInvenByIndex(_index).GetGrade();
        }

        void UpdateGridItem()
        {
            // OrderBy keeps the given order among equal grades.
            _indexList = _isDescending ? _indexList.OrderByDescending(Grade).ToList() : _indexList.OrderBy(Grade).ToList();
            _label.text = string.Join("\n", _indexList.Select(x => x + " grade " + Grade(x)));
        }

        void UpdateTargetList()
        {
            ++_confirmCount;
        }
    }

    /// <summary>
    /// The chat server's push of new messages, which the chat service would send and is not here:
    /// a typed `ChatServer Push` has ChannelManager ask the game server for the channel's messages.
    /// </summary>
    public class ChatServer : MonoBehaviour
    {
        public void Push()
        {
            ChannelManager.instance.RequestChatList();
        }
    }

    /// <summary>
    /// The new star duel's main window, whose script is not in the first commit: the first entry on
    /// this device shows the intro window, each entry shows this week's bans in its widget, and the
    /// intro's button asks for the deck setting (the new star duel's own deck screen, not built).
    /// </summary>
    public class NewStarDuelMain : MonoBehaviour
    {
        public GameObject _objectNewbieWindow;
        public GameObject _objectBanCharWidget;
        public GameObject _objectPvpModeMenu;

        void OnEnable()
        {
            StartCoroutine(EnterProcess());
        }

        /// <summary>
        /// Waits a frame, so that the widget and the intro window have woken.
        /// </summary>
        System.Collections.IEnumerator EnterProcess()
        {
            yield return null;
            _objectBanCharWidget.SendMessage("SetData");
            if (PlayerPrefs.GetInt("NewStarDuelNewbie", 0) == 0)
            {
                PlayerPrefs.SetInt("NewStarDuelNewbie", 1);
                _objectNewbieWindow.SetActive(true);
                _objectNewbieWindow.SendMessage("SetEventTrigger", gameObject);
                _objectNewbieWindow.SendMessage("SetShow");
            }
        }

        void OnClickDeckSetting()
        {
            Debug.Log("NewStarDuelMain OnClickDeckSetting: the deck setting screen is not in the build");
        }

        public void OnClose()
        {
            gameObject.SetActive(false);
            _objectPvpModeMenu.SetActive(true);
        }
    }

    /// <summary>
    /// The character card windows, whose scripts are not in the first commit: the character's name,
    /// stars and level.
    /// </summary>
    public class CharCard : MonoBehaviour
    {
        public UILabel _label;

        void SetCharacterSimpleData(BattleCharData _data)
        {
            _label.text = _data.GetChar()._name + " " + new string('*', _data.GetChar()._star) + " Lv " + _data._level;
        }

        void SetCharAbilltyGridInfo(CharCardModalViewerInfo _info)
        {
            SetCharacterSimpleData(_info._battleCharData);
        }

        public void OnClose()
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The special-mode window's dungeon stage screen, which the first commit does not hold: a typed
    /// `BackgroundBattleButton Open N` sends stage N of the special mode table to the background
    /// repeat, `Cancel N` ends it as the user would; its label shows each repeat's state.
    /// </summary>
    public class BackgroundBattleStarter : MonoBehaviour
    {
        public UILabel _label;

        static BattleModeType ModeType(SpecialModeType _type)
        {
            switch (_type)
            {
                case SpecialModeType.SMT_RUNE:
                    return BattleModeType.BATTLE_MODE_RUNE_DUNGEON;
                case SpecialModeType.SMT_EVENT:
                    return BattleModeType.BATTLE_MODE_EVENT_DUNGEON;
                default:
                    return BattleModeType.BATTLE_MODE_GROWTH_DUNGEON;
            }
        }

        static readonly SpecialModeType[] _typeList = { SpecialModeType.SMT_RUNE, SpecialModeType.SMT_EVENT, SpecialModeType.SMT_GROWTH };

        static SpecialModeBattleBasic Find(int _index)
        {
            foreach (SpecialModeType _type in _typeList)
            {
                SpecialModeBattleBasic _basic = SpecialModeData.GetBattleBasicByTypeAndIndex(_type, _index);
                if (_basic != null)
                    return _basic;
            }
            return null;
        }

        public void Open(int _index)
        {
            SpecialModeBattleBasic _basic = Find(_index);
            if (_basic == null)
                return;
            BackgroundBattleManager.Instance.InsertBackgroundBattleRepeatDataList(new BackgroundBattleRepeatData((int)ModeType((SpecialModeType)_basic._specialModeType), _basic._index, _basic._maxRepeatCount, 1, _basic._repeatSec));
        }

        public void Cancel(int _index)
        {
            SpecialModeBattleBasic _basic = Find(_index);
            if (_basic == null)
                return;
            BackgroundBattleRepeatData _data = BackgroundBattleManager.Instance.GetBackgroundBattleRepeatDataByMode((int)ModeType((SpecialModeType)_basic._specialModeType));
            if (_data != null && _data.GetEndType() == BackgroundBattleEndType.NONE)
                WebServerModule.instance.Request(new BackgroundBattleCancelRequest(_data, null));
        }

        void Update()
        {
            List<string> _lines = new List<string>();
            foreach (SpecialModeType _type in _typeList)
            {
                BackgroundBattleRepeatData _data = BackgroundBattleManager.Instance.GetBackgroundBattleRepeatDataByMode((int)ModeType(_type));
                if (_data == null)
                    continue;
                string _rewards = string.Join(", ", _data.GetRepeatResultList().Values.Select(x => x._type + ":" + x._code + " x" + x._count));
                SpecialModeBattleBasic _basic = _data.GetSpecialModeBattleBasic();
                _lines.Add(_basic._name + " " + _data.GetCurrentRepeatCount() + "/" + _data.GetMaxRepeatCount() + " " + _data.GetEndType()
                    + " best turn " + BackgroundBattleManager.Instance.GetClearTurnByBattleIndex(_basic._battleIndex) + (_rewards.Length > 0 ? " rewards " + _rewards : string.Empty));
            }
            string _text = string.Join("\n", _lines);
            if (_label.text != _text)
                _label.text = _text;
        }
    }

    /// <summary>
    /// The arena's battle history list, whose screen is not in the first commit: a typed
    /// `ArenaHistoryButton Open N` asks the server for the user's records (`arenaBattleHistoryList`)
    /// and opens the detail window with the Nth (1 for the first), as the list's row would.
    /// </summary>
    public class ArenaHistoryList : MonoBehaviour
    {
        public GameObject _window;

        public void Open(int _number)
        {
            ArenaBattleHistoryListRequest _request = null;
            _request = new ArenaBattleHistoryListRequest(() =>
            {
                if (_number < 1 || _number > _request._historyList.Count)
                    return;
                _window.SetActive(true);
                _window.SendMessage("SetTabType", (int)_request._historyList[_number - 1].WinTeam);
                _window.SendMessage("SetData", _request._historyList[_number - 1]);
            });
            WebServerModule.instance.Request(_request);
        }
    }

    /// <summary>
    /// The item screen that puts a boost to use, and the result window's bonus button, which the
    /// first commit does not hold: a typed `BonusExpButton Open CODE` puts the experience boost of
    /// resource CODE in use (0 for none) and opens the bonus experience tooltip.
    /// </summary>
    public class BonusExpOpener : MonoBehaviour
    {
        public GameObject _window;

        public void Open(int _code)
        {
            if (_code != 0)
                UseItemInvenManager.AddBuff(new UseItemInvenBasic((int)UseItemType.BONUS_BOOST_EXP, _code));
            _window.SetActive(true);
        }
    }

    /// <summary>
    /// The history list screen's request: the records, each as ArenaBattleHistoryBasic reads it.
    /// </summary>
    public class ArenaBattleHistoryListRequest : WebRequestBasic
    {
        public List<ArenaBattleHistoryBasic> _historyList = new List<ArenaBattleHistoryBasic>();

        public ArenaBattleHistoryListRequest(RequestCompleteDelegate _onDelegate) : base("arenaBattleHistoryList", _onDelegate)
        {
        }

        public override int OnRequestParse(JSONObject _json)
        {
            int _result = Convert.ToInt32(GetJsonToString(_json, "result"));
            if (_result == 0)
                foreach (JSONObject _record in _json.GetField("history_list").list)
                    _historyList.Add(new ArenaBattleHistoryBasic(_record));
            return RequestComplete(_result);
        }
    }

    /// <summary>
    /// The usable character icon of the history's detail window, whose script is not in the first
    /// commit: the character's name and level, or nothing for an empty place.
    /// </summary>
    public class UsableCharIcon : MonoBehaviour
    {
        public UILabel _label;

        void SetEmpty()
        {
            _label.text = string.Empty;
        }

        void SetCharIcon(SimpleBattleData _data)
        {
            _label.text = _data.GetCharBasic()._name + " Lv " + _data._level;
        }
    }

    /// <summary>
    /// The battle ready window's character list, whose script is not in the first commit: it lies on
    /// the guide's placing text, so it shows while the user has units to place, and a typed
    /// `ProgressGuide Place N` places the user's Nth arena character, as dragging it onto the field
    /// would.
    /// </summary>
    public class ArenaCharPlacer : MonoBehaviour
    {
        public GameObject _objectBattle;

        public void Place(int _number)
        {
            _objectBattle.SendMessage("Place", _number);
        }
    }
}
