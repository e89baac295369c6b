using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The modes whose repeat battles may run in the background (BackgroundBattleInfoData.xml).
/// </summary>
public class BackgroundBattleInfoData
{
    [XmlElement(Type = typeof(int))]
    public List<int> _modeTypeList;

    private static BackgroundBattleInfoData _data;

    public static bool IsAbleBackgroundBattleMode(int _modeType)
    {
        if (_data == null)
        {
            _data = XmlManager.LoadXML("BackgroundBattleInfoData", typeof(BackgroundBattleInfoData)) as BackgroundBattleInfoData;
        }
        return _data._modeTypeList.Contains(_modeType);
    }
}
