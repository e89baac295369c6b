using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The arena tables, read once from XML: the settings with the tiers, and the AI opponents.
/// </summary>
public static class ArenaBattleInfoData
{
    private static ArenaBattleInfoBasic _arenaBattleInfoBasic;
    private static ArenaBattleAIBasicList _arenaBattleAIBasicList;

    public static ArenaBattleInfoBasic Info
    {
        get
        {
            if (_arenaBattleInfoBasic == null)
            {
                _arenaBattleInfoBasic = XmlManager.LoadXML("ArenaBattleInfoBasic", typeof(ArenaBattleInfoBasic)) as ArenaBattleInfoBasic;
            }
            return _arenaBattleInfoBasic;
        }
    }

    /// <summary>
    /// The tier of the rating: the highest tier whose start rating it reaches. A tier once reached
    /// with the top rating is kept, so the higher of the two counts. Null below the first tier.
    /// </summary>
    public static ArenaBattleTierBasic GetTierBasicByRating(int _topRating, int _rating)
    {
        int _value = Mathf.Max(_topRating, _rating);
        ArenaBattleTierBasic _tierBasic = null;
        foreach (ArenaBattleTierBasic _basic in Info._tierList)
        {
            if (_basic._startRating <= _value && (_tierBasic == null || _tierBasic._startRating < _basic._startRating))
            {
                _tierBasic = _basic;
            }
        }
        return _tierBasic;
    }

    public static ArenaBattleAIBasicList GetArenaBattleAIBasicList()
    {
        if (_arenaBattleAIBasicList == null)
        {
            _arenaBattleAIBasicList = XmlManager.LoadXML("ArenaBattleAIBasicList", typeof(ArenaBattleAIBasicList)) as ArenaBattleAIBasicList;
            _arenaBattleAIBasicList.SetBasic();
        }
        return _arenaBattleAIBasicList;
    }

    /// <summary>
    /// The opponents of the AI list; hidden players are bots that stand in for a player in a match
    /// and are not listed.
    /// </summary>
    public static List<ArenaBattleAIBasic> GetPvEModeArenaBattleAIBasicList()
    {
        return GetArenaBattleAIBasicList()._itemList.FindAll(x => x._aiHiddenPlayer == 0);
    }

    public static int GetPvEArenaBattleAIBasicCount()
    {
        return GetPvEModeArenaBattleAIBasicList().Count;
    }

    private static ArenaBattleModeBasicList _arenaBattleModeBasicList;
    private static ArenaEmoticonBasicList _arenaEmoticonBasicList;

    /// <summary>
    /// The arena battle's placing steps.
    /// </summary>
    public static ArenaBattleModeBasicList GetArenaBattleModeBasicList()
    {
        if (_arenaBattleModeBasicList == null)
        {
            _arenaBattleModeBasicList = XmlManager.LoadXML("ArenaBattleModeBasicList", typeof(ArenaBattleModeBasicList)) as ArenaBattleModeBasicList;
        }
        return _arenaBattleModeBasicList;
    }

    public static int GetArenaBattleModeMap()
    {
        return GetArenaBattleModeBasicList()._battleMapIndex;
    }

    /// <summary>
    /// The arena battle's emoticons.
    /// </summary>
    public static ArenaEmoticonBasicList EmoticonData
    {
        get
        {
            if (_arenaEmoticonBasicList == null)
            {
                _arenaEmoticonBasicList = XmlManager.LoadXML("ArenaEmoticonBasicList", typeof(ArenaEmoticonBasicList)) as ArenaEmoticonBasicList;
            }
            return _arenaEmoticonBasicList;
        }
    }
}
