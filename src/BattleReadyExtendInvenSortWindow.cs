/*
 * Manages the sort buttons of the battle-ready extended inventory, for either the character list
 * or the friend list. SetInvenType records which list is shown and hides the buttons that do not
 * apply to it: for characters this depends on the BattlePlayManager mode, and for friends on
 * _invenFriendCount. OnSelectButton saves the chosen sort in UserDataManager and sends a commit
 * message to _objectBattleReadyExtendWindow. SelectButtons then copies the saved sort into
 * _sortItemData and pushes it to every visible button.
 */
using UnityEngine;

public class BattleReadyExtendInvenSortWindow : MonoBehaviour
{
    /// <summary>
    /// Only this one instance is used. SelectButtons overwrites its fields from UserDataManager
    /// before each refresh, so the initial star/descending values are replaced on the first call.
    /// </summary>
    private BattleReadyExtendInvenSortItemData _sortItemData = new BattleReadyExtendInvenSortItemData(CharSortType.CIST_STAR, true);
    /// <summary>
    /// Selects which UserDataManager sort settings OnSelectButton and SelectButtons read and write.
    /// </summary>
    private BattleReadyExtendInvenSortType _invenType;

    /// <summary>
    /// 버튼 오브젝트셋
    /// </summary>
    public GameObject[] _objectButtonList;
    public GameObject _objectBattleReadyExtendWindow;
    public int _invenCharCount;
    public int _invenFriendCount;
    public int _invenDuelDeckSettingCount;

    void SetInvenType(BattleReadyExtendInvenSortType _type)
    {
        //	캐릭터랑 친구 
        _invenType = _type;
        // Index i is cast to BattleReadyExtendInvenSortButtonArray, so the order of
        // _objectButtonList must match that enum's order.
        for (int i = 0, max = _objectButtonList.Length; i < max; i++)
        {
            if (_invenType == BattleReadyExtendInvenSortType.BREIST_CHAR)
            {
                // In these three deck-setting modes both Cost and Must are hidden, while spinoff
                // hides only Cost and every other mode hides only Must.
                if(BattlePlayManager.IsDuelBattleSettingMode() || BattlePlayManager.IsGuildDeckSetting() || BattlePlayManager.IsNewStarDuelSettingMode())
                {
                    switch ((BattleReadyExtendInvenSortButtonArray)i)
                    {
                        case BattleReadyExtendInvenSortButtonArray.Cost:
                        case BattleReadyExtendInvenSortButtonArray.Must:
                            _objectButtonList[i].SetActive(false);
                            break;
                        default:
                            _objectButtonList[i].SetActive(true);
                            break;
                    }                    
                }
                else if(BattlePlayManager.IsCampaignSpinoffBattleMode())
                {
                    switch ((BattleReadyExtendInvenSortButtonArray)i)
                    {
                        case BattleReadyExtendInvenSortButtonArray.Cost:
                            _objectButtonList[i].SetActive(false);
                            break;
                        default:
                            _objectButtonList[i].SetActive(true);
                            break;
                    }
                }
                else
                {
                    switch ((BattleReadyExtendInvenSortButtonArray)i)
                    {
                        case BattleReadyExtendInvenSortButtonArray.Must:
                            _objectButtonList[i].SetActive(false);
                            break;
                        default:
                            _objectButtonList[i].SetActive(true);
                            break;
                    }
                }
            }
            else
            {
                // Only the first _invenFriendCount buttons are shown. With a count of 3 and five
                // buttons, indices 0 to 2 are shown and 3 to 4 are hidden; a count of 0 hides them
                // all.
                if (i >= _invenFriendCount)
                {
                    _objectButtonList[i].SetActive(false);
                }
                else
                {
                    _objectButtonList[i].SetActive(true);
                }
            }
        }

        // This runs after the SetActive calls because SelectButtons skips inactive buttons.
        SelectButtons();
    }

    void OnSelectButton(CharSortType _sortType)
    {
        switch (_invenType)
        {
            case BattleReadyExtendInvenSortType.BREIST_CHAR:
                // If the current character sort is picked again, only battle level and battle cost
                // flip their direction. Any other type returns here, with no commit message and no
                // button refresh.
                if (UserDataManager.BattleCharInvenSortType == (int)_sortType)
                {
                    switch ((CharSortType)UserDataManager.BattleCharInvenSortType)
                    {
                        case CharSortType.CIST_BATTLE_LEVEL:
                        case CharSortType.CIST_BATTLE_COST:
                            UserDataManager.BattleCharInvenSortDescending = !UserDataManager.BattleCharInvenSortDescending;
                            break;
                        default:
                            return;
                    }
                }
                else
                {
                    // Switching to a different sort type always starts in descending order.
                    UserDataManager.BattleCharInvenSortDescending = true;
                }
                // The type is stored before the message is sent, so the saved settings are already
                // current when the window handles the commit.
                UserDataManager.BattleCharInvenSortType = (int)_sortType;
                _objectBattleReadyExtendWindow.SendMessage("OnCharChanageByCharSortCommit");
                break;
            case BattleReadyExtendInvenSortType.BREIST_FRIEND:
                // The friend sort has no direction, so picking the current type again does
                // nothing.
                if (UserDataManager.BattleFriendInvenSortType == (int)_sortType)
                {
                    return;
                }
                UserDataManager.BattleFriendInvenSortType = (int)_sortType;
                _objectBattleReadyExtendWindow.SendMessage("OnFriendChanageByFriendSortCommit");
                break;
        }
        SelectButtons();
    }

    void SelectButtons()
    {
        switch (_invenType)
        {
            case BattleReadyExtendInvenSortType.BREIST_CHAR:
                _sortItemData._sortType = (CharSortType)UserDataManager.BattleCharInvenSortType;
                _sortItemData._sortDescending = UserDataManager.BattleCharInvenSortDescending;
                break;
            case BattleReadyExtendInvenSortType.BREIST_FRIEND:
                _sortItemData._sortType = (CharSortType)UserDataManager.BattleFriendInvenSortType;
                // Friend sorting is always reported as descending, whatever was chosen.
                _sortItemData._sortDescending = true;
                break;
        }

        for (int i = 0, max = _objectButtonList.Length; i < max; i++)
        {
            // activeInHierarchy is also false when a parent is inactive, so while the window
            // itself is hidden no button receives the update.
            if (_objectButtonList[i].activeInHierarchy == false)
                continue;
            _objectButtonList[i].SendMessage("SetSelectedCheck", _sortItemData);
        }
    }
}
