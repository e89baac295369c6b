using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the decks of computer opponents from the pools of the deck generator table. A deck comes
/// from its seed alone: the same seed draws the same characters at the same levels.
/// </summary>
public static class BattleDeckGeneratorData
{
    private static BattleDeckGeneratorBasicList _battleDeckGeneratorBasicList;

    /// <summary>
    /// Draws the pool's deck size of different characters, each at the generator value's level
    /// give or take two (within 1 and the character's maximum level), placed in draw order. An
    /// unknown pool gives an empty deck.
    /// </summary>
    public static List<SimpleBattleData> GetGeneratorDeckList(int _modeType, int _genValue, int _seed, int _genCharXmlIndex)
    {
        if (_battleDeckGeneratorBasicList == null)
        {
            _battleDeckGeneratorBasicList = XmlManager.LoadXML("BattleDeckGeneratorBasicList", typeof(BattleDeckGeneratorBasicList)) as BattleDeckGeneratorBasicList;
        }

        List<SimpleBattleData> _deckList = new List<SimpleBattleData>();
        BattleDeckGeneratorBasic _basic = _battleDeckGeneratorBasicList._itemList.Find(x => x._modeType == _modeType && x._index == _genCharXmlIndex);
        if (_basic == null)
        {
            return _deckList;
        }

        WellRandom _random = new WellRandom(_seed);
        List<int> _charCodeList = new List<int>(_basic._charCodeList);
        for (int i = 0; i < _basic._deckCharCount && _charCodeList.Count > 0; ++i)
        {
            int _code = _charCodeList[_random.GetRandom(0, _charCodeList.Count)];
            _charCodeList.Remove(_code);

            int _maxLevel = CharInfoData.GetCharBasicByCode(_code)._growthInfo._maxLevel;
            int _level = Mathf.Min(_maxLevel, Mathf.Max(1, _genValue + _random.GetRandom(-2, 3)));
            SimpleBattleData _data = GameUtil.ConvertSimpleByCharCode(_code, (short)_level, 0);
            _data._position = i;
            _deckList.Add(_data);
        }
        return _deckList;
    }
}
