/*
 * Keeps one player's battle speed as an int and stores it in PlayerPrefs as a comma-terminated
 * string, under a key that ends in the user index. SetBattleSpeed writes the value through to
 * storage, while SetFixedBattleSpeed changes it only in memory, and GetBattleSpeedRate maps the
 * value to a playback multiplier.
 */
using UnityEngine;

public class UserBattleSettingBasic
{
    private int _battleSpeed;
    private readonly string _saveKey = "_userBattleSetting2";
        
    public UserBattleSettingBasic()
    {
        _battleSpeed = 0;
    }

    public void SaveData()
    {
        string szDelimiter = ",";
        string szData = string.Empty;

        szData += _battleSpeed.ToString() + szDelimiter;

        PlayerPrefs.SetString(_saveKey + UserDataManager.UserData.GetUserIndex().ToString(), szData);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// An empty or missing entry leaves the current value untouched; otherwise the first comma
    /// field is parsed, so "2," gives 2.
    /// </summary>
    public void LoadData()
    {
        string szData = PlayerPrefs.GetString(_saveKey + UserDataManager.UserData.GetUserIndex().ToString());
        if (szData == null || szData == string.Empty)
        {
            return;
        }

        string[] arDataList = szData.Split(',');
        int iCurrentIndex = 0;

        _battleSpeed = int.Parse(arDataList[iCurrentIndex++]);
    }
        
    public void SetBattleSpeed(GameSpeedValue _speedValue)
    {
        _battleSpeed = (int)_speedValue;
        SaveData();
    }

    public void SetFixedBattleSpeed(GameSpeedValue _speedValue)
    {
        _battleSpeed = (int)_speedValue;
    }

    public int GetBattleSpeed() { return _battleSpeed; }

    /// <summary>
    /// Arena tournament mode overrides the user's choice, and any value outside the three listed
    /// cases falls back to 1.0.
    /// </summary>
    public float GetBattleSpeedRate()
    {
        if(BattlePlayManager.IsArenaTournamentMode() == true)
        {
            return 2.2f; //아레나 배틀속도 고정
        }

        switch((GameSpeedValue)GetBattleSpeed())
        {
            case GameSpeedValue.GSV_NORMAL: return 1.5f;
            case GameSpeedValue.GSV_FAST: return 2.2f;

            case GameSpeedValue.GSV_HALF: return 1.0f;
        }

        return 1.0f;
    }
}
