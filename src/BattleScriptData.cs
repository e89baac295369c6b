using System.Collections.Generic;

/// <summary>
/// The battle script table, read once from XML.
/// </summary>
public static class BattleScriptData
{
    private static BattleScriptBasicList _battleScriptBasicList;

    /// <summary>
    /// The script's lines from step _start to step _end, in the table's order.
    /// </summary>
    public static List<BattleScriptBasic> GetBattleScriptBasicListByStep(int _start, int _end)
    {
        if (_battleScriptBasicList == null)
        {
            _battleScriptBasicList = XmlManager.LoadXML("BattleScriptBasicList", typeof(BattleScriptBasicList)) as BattleScriptBasicList;
        }
        return _battleScriptBasicList._itemList.FindAll(x => x._step >= _start && x._step <= _end);
    }
}
