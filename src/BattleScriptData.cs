using System.Collections.Generic;

/// <summary>
/// The battle talk table, read once from XML.
/// </summary>
public static class BattleScriptData
{
	private static BattleScriptBasicList _battleScriptBasicList;

	/// <summary>
	/// The talk's steps from the start step to the end step, both included, in step order.
	/// </summary>
	public static List<BattleScriptBasic> GetBattleScriptBasicListByStep(int _startStep, int _endStep)
	{
		if (_battleScriptBasicList == null)
		{
			_battleScriptBasicList = XmlManager.LoadXML("BattleScriptBasicList", typeof(BattleScriptBasicList)) as BattleScriptBasicList;
		}
		List<BattleScriptBasic> _list = _battleScriptBasicList._itemList.FindAll(x => x._step >= _startStep && x._step <= _endStep);
		_list.Sort((a, b) => a._step.CompareTo(b._step));
		return _list;
	}
}
