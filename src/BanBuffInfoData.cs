/*
 * Lazily loads the ban-buff table from XML and answers lookups by battle mode: the mode's entry,
 * its UI code list, and whether a buff code is banned in that mode. The table stays in a static
 * field until ReGameInit clears it. Every query maps mode 27 onto 21 before searching.
 */
using System.Collections.Generic;

public static class BanBuffInfoData
{
	private static BanBuffBasicList _banBuffBasicList;

	public static void ReGameInit()
	{
		// Clearing the cache makes the next query reload the table.
		_banBuffBasicList = null;
	}

	public static void LoadXML()
	{
		if (_banBuffBasicList == null)
		{
			_banBuffBasicList = XmlManager.LoadXML("BanBuffBasicList", typeof(BanBuffBasicList)) as BanBuffBasicList;
		}
	}

	public static BanBuffBasic GetBanBuffBasicByBattleModeType(int _battleModeType)
	{
		// Mode 27 shares mode 21's entry, and the other two queries repeat this mapping.
		if (_battleModeType == 27)
		{
			_battleModeType = 21;
		}
		LoadXML();
		if (_banBuffBasicList != null)
		{
			// Linear scan where the first entry with a matching mode type wins, so a later entry
			// with the same mode type is never returned.
			for (int i = 0; i < _banBuffBasicList._itemList.Count; i++)
			{
				if (_banBuffBasicList._itemList[i]._modeType == _battleModeType)
				{
					return _banBuffBasicList._itemList[i];
				}
			}
			return null;
		}
		GameUtil.LogWarning("BuffInfoData GetBanBuffBasicByBattleModeType _banBuffBasicList is null");
		return null;
	}

	public static List<int> GetUIBanBuffCodeListByBattleModeType(int _battleModeType)
	{
		if (_battleModeType == 27)
		{
			_battleModeType = 21;
		}
		LoadXML();
		if (_banBuffBasicList != null)
		{
			BanBuffBasic banBuffBasicByBattleModeType = GetBanBuffBasicByBattleModeType(_battleModeType);
			if (banBuffBasicByBattleModeType != null)
			{
				// Returns the entry's own list, not a copy.
				return banBuffBasicByBattleModeType._uiBanBuffCode;
			}
		}
		GameUtil.LogWarning("BuffInfoData GetBanBuffBasicByBattleModeType _banBuffBasicList is null");
		return null;
	}

	public static bool IsBanBuffCodeByCode(int _battleModeType, int _buffcode)
	{
		if (_battleModeType == 27)
		{
			_battleModeType = 21;
		}
		LoadXML();
		// A missing table or a missing entry for the mode both give false.
		if (_banBuffBasicList == null)
		{
			return false;
		}
		BanBuffBasic banBuffBasicByBattleModeType = GetBanBuffBasicByBattleModeType(_battleModeType);
		if (banBuffBasicByBattleModeType == null)
		{
			return false;
		}
		return banBuffBasicByBattleModeType._banBuffCode.Contains(_buffcode);
	}
}
