using UnityEngine;

/// <summary>
/// Refuses to start a battle while the character or equipment inventory holds more than its
/// maximum, with a box that says which; the counts are the session's inventories.
/// </summary>
public class InventoryMaxCheckManager : MonoBehaviour
{
    public static InventoryMaxCheckManager instance = null;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }

    /// <summary>
    /// True when both inventories are within their maximum; otherwise shows the box and gives false.
    /// </summary>
    public bool IsOpenAbleByBattleStartInven()
    {
        int _textIndex = 0;
        if (CharInvenManager.GetInvenList().Count > UserDataManager.UserData.GetMaxCharInventory())
            _textIndex = 8801;
        else if (EquipInvenManager.GetInvenList().Count > UserDataManager.UserData.GetMaxEquipInventory())
            _textIndex = 8802;
        if (_textIndex == 0)
            return true;

        if (FindObjectManager.instance != null)
        {
            FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(_textIndex), null, MsgBoxType.MSG_SHADOW_OK));
        }
        return false;
    }

    /// <summary>
    /// A background battle goes on only while both inventories are below their maximum (its
    /// rewards need room); no box shows.
    /// </summary>
    public bool IsAbleBackgroundBattleStart()
    {
        return CharInvenManager.GetInvenList().Count < UserDataManager.UserData.GetMaxCharInventory() && EquipInvenManager.GetInvenList().Count < UserDataManager.UserData.GetMaxEquipInventory();
    }
}
