/// <summary>
/// The signed-in user's data for the session: profile and currencies, daily counters, battle
/// settings.
/// </summary>
public static class UserDataManager
{
    private static UserDataBasic _userData = new UserDataBasic();
    private static UserDailyData _dailyData = new UserDailyData();
    private static UserBattleSettingBasic _battleSettingData = new UserBattleSettingBasic();

    public static UserDataBasic UserData
    {
        get { return _userData; }
    }

    public static UserDailyData DailyData
    {
        get { return _dailyData; }
    }

    public static UserBattleSettingBasic BattleSettingData
    {
        get { return _battleSettingData; }
    }

    /// <summary>
    /// Takes a price paid in this currency (an element type: 7 is gold, as the deck slot and the
    /// equipment detach prices name it) from the user's goods.
    /// </summary>
    public static void RemoveUserCurrencyByClient(int _currencyType, int _currencyIndex, int _count)
    {
        if (_currencyType == (int)ElementType.ET_GOLD)
        {
            _userData.AddGoldByClient(-_count);
        }
        else if (_currencyType == (int)ElementType.ET_JEWELRY)
        {
            _userData.AddJewelryByClient(-_count);
        }
        else
        {
            GameUtil.Log("RemoveUserCurrencyByClient unknown currency " + _currencyType + " " + _currencyIndex + " : " + _count);
        }
    }

    /// <summary>
    /// Adds goods that a reply hands out to where they are kept, without waiting for a reload:
    /// currencies to the user data, characters, equipment, resources and random boxes to their
    /// inventories under the reply's index.
    /// </summary>
    public static void AddUserItemByClient(uint _invenIndex, int _type, int _code, int _count, bool _isCash)
    {
        switch ((ElementType)_type)
        {
            case ElementType.ET_GOLD:
                _userData.AddGoldByClient(_count);
                break;
            case ElementType.ET_JEWELRY:
                _userData.AddJewelryByClient(_count, _isCash);
                break;
            case ElementType.ET_HONORPOINT:
                _userData.AddHonorPointByClient(_count);
                break;
            case ElementType.ET_CHAR:
                CharInvenManager.InsertInven(new CharInvenBasic(_invenIndex, _code, 1, 0, 0, 0, 0, 10, 0, 0, 0, 0, 0), true);
                break;
            case ElementType.ET_EQUIP:
                EquipInvenManager.InsertInven(new EquipInvenBasic(_invenIndex, _code, 0), true);
                break;
            case ElementType.ET_RESOURCES:
            case ElementType.ET_RANDOM_BOX:
                ItemInvenBasic _item = ItemInvenManager.GetItemInvenByIndex(_invenIndex);
                if (_item == null)
                {
                    ItemInvenBasic.ItemCategory _category = _type == (int)ElementType.ET_RANDOM_BOX ? ItemInvenBasic.ItemCategory.IC_RANDOM_BOX : ItemInvenBasic.ItemCategory.IC_RESOURCE;
                    ItemInvenManager.InsertInven(new ItemInvenBasic(_invenIndex, (int)_category, _code, _count));
                }
                else
                {
                    _item._count += _count;
                }
                break;
            default:
                GameUtil.Log("AddUserItemByClient unknown type " + _type + " : " + _code);
                break;
        }
    }

    /// <summary>
    /// The attendance from the login reply.
    /// </summary>
    public static AttendanceSetData _attendanceSetData = new AttendanceSetData();

    /// <summary>
    /// The battle ready screen's sorts of the character and friend lists, kept in PlayerPrefs.
    /// </summary>
    public static int BattleCharInvenSortType
    {
        get { return UnityEngine.PlayerPrefs.GetInt("BattleCharInvenSortType", (int)CharSortType.CIST_STAR); }
        set { UnityEngine.PlayerPrefs.SetInt("BattleCharInvenSortType", value); }
    }

    public static bool BattleCharInvenSortDescending
    {
        get { return UnityEngine.PlayerPrefs.GetInt("BattleCharInvenSortDescending", 1) == 1; }
        set { UnityEngine.PlayerPrefs.SetInt("BattleCharInvenSortDescending", value ? 1 : 0); }
    }

    public static int BattleFriendInvenSortType
    {
        get { return UnityEngine.PlayerPrefs.GetInt("BattleFriendInvenSortType", (int)CharSortType.CIST_STAR); }
        set { UnityEngine.PlayerPrefs.SetInt("BattleFriendInvenSortType", value); }
    }
}
