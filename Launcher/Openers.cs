// The Launcher's openers and typed triggers, no script of the program. The openers stand for the
// parts of the screens that the first commit opens its windows from and does not hold (the
// character, inventory and equipment screens, the dungeon stage screen, the history list, the bonus
// button): as little as it takes for a typed line "OBJECT Open VALUE" to open a window with the
// chosen value, as those screens would. The triggers stand for what is not here to send a message:
// the chat server's push and the drag of a character onto the battle field.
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
    /// and opens the detail window with the Nth (1 for the first), as the list's row would, on the
    /// tab of the user's side in it: attack as blue, defence as red.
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
                _window.SendMessage("SetTabType", _request._historyList[_number - 1].RedID == UserDataManager.UserData.GetID() ? 1 : 0);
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
