/*
 * Lazily loads two binary tables, buffs and skill tooltips, into separate static caches and looks
 * entries up by code. GetAwakenBuff follows a character's grow data to its skill and then to that
 * skill's fourth added buff. The tooltip helpers turn a buff's four tooltip codes into tooltip
 * entries. ReGameInit drops both caches so the next lookup reloads them.
 */
using System.Collections.Generic;

public static class BuffInfoData
{
	private static BuffBasicList _buffBasicList;

	private static SkillTooltipDataBasicList _skillTooltipDataBasicList;

	public static void ReGameInit()
	{
		_buffBasicList = null;
		_skillTooltipDataBasicList = null;
	}

	public static void LoadXML()
	{
		if (_buffBasicList == null)
		{
			_buffBasicList = BinManager.LoadBIN("BuffBasicList", typeof(BuffBasicList), false) as BuffBasicList;
		}
	}

	private static void LoadToolTipXML()
	{
		if (_skillTooltipDataBasicList == null)
		{
			_skillTooltipDataBasicList = BinManager.LoadBIN("SkillTooltipDataBasicList", typeof(SkillTooltipDataBasicList), false) as SkillTooltipDataBasicList;
		}
	}

	public static BuffBasic GetBuffBasicByCode(int _code)
	{
		// Code 0 means no buff and returns before anything is loaded.
		if (_code == 0)
		{
			return null;
		}
		LoadXML();
		if (_buffBasicList == null)
		{
			return null;
		}
		// First entry with the code wins.
		for (int i = 0; i < _buffBasicList._itemList.Count; i++)
		{
			if (_buffBasicList._itemList[i]._code == _code)
			{
				return _buffBasicList._itemList[i];
			}
		}
		return null;
	}

	public static BuffBasic GetAwakenBuff(CharBasic _charBasic)
	{
		// Gets the grow entry found with argument 3, then that entry's skill; a null at either
		// step gives null.
		CharBasic findGrowBasic = CharInfoData.GetFindGrowBasic(_charBasic, 3);
		if (findGrowBasic != null)
		{
			SkillBasic skillBasicByCode = SkillInfoData.GetSkillBasicByCode(findGrowBasic._skill);
			if (skillBasicByCode == null)
			{
				return null;
			}
			return GetBuffBasicByCode(skillBasicByCode._addBuff4);
		}
		return null;
	}

	public static SkillTooltipDataBasic GetSkillTooltipDataBasic(int _code)
	{
		LoadToolTipXML();
		for (int i = 0; i < _skillTooltipDataBasicList._itemList.Count; i++)
		{
			if (_skillTooltipDataBasicList._itemList[i]._code == _code)
			{
				// Init runs on the cached entry at every lookup, not only the first.
				_skillTooltipDataBasicList._itemList[i].Init();
				return _skillTooltipDataBasicList._itemList[i];
			}
		}
		GameUtil.Log("GetSkillTooltipDataBasic null _code : " + _code);
		return null;
	}

	public static List<SkillTooltipDataBasic> GetSkillTooltipDataBasicListByBuffBasic(BuffBasic _basic)
	{
		LoadToolTipXML();
		List<SkillTooltipDataBasic> list = new List<SkillTooltipDataBasic>();
		// Zero codes are skipped. A nonzero code with no tooltip entry still adds a null, so the
		// list holds up to four items and some may be null.
		if (_basic._toolTipCode1 != 0)
		{
			list.Add(GetSkillTooltipDataBasic(_basic._toolTipCode1));
		}
		if (_basic._toolTipCode2 != 0)
		{
			list.Add(GetSkillTooltipDataBasic(_basic._toolTipCode2));
		}
		if (_basic._toolTipCode3 != 0)
		{
			list.Add(GetSkillTooltipDataBasic(_basic._toolTipCode3));
		}
		if (_basic._toolTipCode4 != 0)
		{
			list.Add(GetSkillTooltipDataBasic(_basic._toolTipCode4));
		}
		return list;
	}
}
