/*
 * Static cache of combination recipes, loaded from XML on first use and split by window type into
 * a character-tab list and a resource-tab list. LoadXML first runs Init on every recipe through
 * SetCombinationBasic, so the material lists that the lookups rely on exist.
 * UpdateAbleCombinationList recomputes each recipe's availability from the inventories. The
 * availability queries read that cached result, so they reflect current inventory only after it
 * has run. ReGameInit clears the cache and both split lists.
 */
using System.Collections.Generic;

/*
합성/전승 노드 정보 클래스					
*/
public static class CharCombinationData
{
    private static CombinationBasicList _combinationBasicList = null;
    /// <summary>
    /// Holds recipes whose window type is 0; every other window type value goes to the resource
    /// list below.
    /// </summary>
    private static List<CombinationBasic> _combiantionBasicListUseChar = new List<CombinationBasic>();
    private static List<CombinationBasic> _combiantionBasicListUseResource = new List<CombinationBasic>();

    private static void LoadXML()
    {
        if (_combinationBasicList == null)
        {
            _combinationBasicList = XmlManager.LoadXML("CombinationBasicList", typeof(CombinationBasicList)) as CombinationBasicList;

            _combinationBasicList.SetCombinationBasic();

            for(int i = 0, j = _combinationBasicList._itemList.Count; i < j; ++i)
            {
                if (_combinationBasicList._itemList[i].GetWindowType() == 0)
                {
                    _combiantionBasicListUseChar.Add(_combinationBasicList._itemList[i]);
                }
                else
                {
                    _combiantionBasicListUseResource.Add(_combinationBasicList._itemList[i]);
                }
            }
        }
    }

    public static void ReGameInit()
    {
        _combinationBasicList = null;
        // The split lists are cleared too; otherwise the next LoadXML would append every recipe a
        // second time.
        _combiantionBasicListUseChar.Clear();
        _combiantionBasicListUseResource.Clear();
    }

    public static List<CombinationBasic> GetCombinationBasicList(CharCombiantionWindowType _windowType )
    {
        LoadXML();
        // Any window type other than the character one returns the resource list. The cached list
        // instance itself is returned, so a caller's changes alter the cache.
        if (_windowType == CharCombiantionWindowType.CCWT_CHAR)
        {
            return _combiantionBasicListUseChar;
        }
        else
        {
            return _combiantionBasicListUseResource;
        }
    }

    public static CombinationBasic GetCombinationBasicByCharCode(int _code)
    {
        LoadXML();

        if (_combinationBasicList != null)
        {
            for (int i = 0, _itemCount = _combinationBasicList._itemList.Count; i < _itemCount; ++i)
            {
                // Recipes that consume characters are skipped, so only resource-based recipes are
                // searched for the result code.
                if (_combinationBasicList._itemList[i].IsResourceByChar() == true)
                {
                    continue;
                }
                if (_combinationBasicList._itemList[i]._resultCharCode == _code)
                {
                    return _combinationBasicList._itemList[i];
                }
            }
            GameUtil.LogWarning("GetCombinationBasicByCharCode() Not Find CombinationBasic CharCode : " + _code);
            return null;
        }
        GameUtil.LogWarning("GetCombinationBasicByCharCode() _combinationBasicList is null");
        return null;
    }

    public static CombinationBasic GetCombinationBasicByIndex(uint _index)
    {
        LoadXML();

        int _itemCount = 0;
        _itemCount = _combinationBasicList._itemList.Count;

        for (int i = 0; i < _itemCount; ++i)
        {
            if (_combinationBasicList._itemList[i]._index == _index)
            {
                return _combinationBasicList._itemList[i];
            }
        }
        GameUtil.Log("GetCombinationBasicByIndex null : " + _index);
        return null;
    }

    // 해당 캐릭터를 재료로 사용하여 합성이 가능한 합성공식 인덱스를 반환
    public static uint GetCombinationCodeByCharCode(int _code)
    {
        LoadXML();

        int _itemCount = 0;
        _itemCount = _combinationBasicList._itemList.Count;

        for (int i = 0; i < _itemCount; ++i)
        {
            // Only recipes made from character materials are searched. The first one whose
            // material list contains the exact code wins, and 0 means none was found.
            if (_combinationBasicList._itemList[i].IsResourceByChar() == false)
            {
                continue;
            }

            List<int>_charCodeList = _combinationBasicList._itemList[i].GetMaterialCharCodeList();
            if (_charCodeList.Contains(_code) == true)
            {
                return _combinationBasicList._itemList[i]._index;
            }
        }
        return 0;
    }

    public static void UpdateAbleCombinationList()
    {
        LoadXML();

        for (int i = 0, j = _combinationBasicList._itemList.Count; i < j; ++i)
        {
            _combinationBasicList._itemList[i].UpdateCombinationAbleInfo();
        }
    }

    public static bool IsCombinationAbleByIndex(uint _index)
    {
        LoadXML();

        // Stops at the first recipe with this index even when it is not available, so later
        // recipes with the same index are never checked.
        for (int i = 0, _itemCount = _combinationBasicList._itemList.Count; i < _itemCount; ++i)
        {
            if (_combinationBasicList._itemList[i]._index == _index)
            {
                if (_combinationBasicList._itemList[i].IsCombinationAble())
                {
                    return true;
                }
                break;
            }
        }
        return false;
    }

    // Resource = true , Char = false
    public static bool IsCombinationAble(bool _isResourceByChar)
    {
        LoadXML();

        // Returns true as soon as any recipe of the requested kind was marked available by the
        // last UpdateAbleCombinationList pass.
        for (int i = 0, _itemCount = _combinationBasicList._itemList.Count; i < _itemCount; ++i)
        {
            if (_combinationBasicList._itemList[i].IsResourceByChar() != _isResourceByChar)
            {
                continue;
            }

            if (_combinationBasicList._itemList[i].IsCombinationAble())
            {
                return true;
            }
        }

        return false;
    }

    public static bool IsAbleSynthesisChar(int _uniCode)
    {
        LoadXML();
        
        // Returns false when any character-tab recipe produces this unique code. For example,
        // result code 12345 gives unique code 1234, so IsAbleSynthesisChar(1234) is false for that
        // recipe.
        for (int i = 0, _itemCount = _combiantionBasicListUseChar.Count; i < _itemCount; ++i)
        {
            if (_combiantionBasicListUseChar[i].GeResultCharUniqueCode() ==  _uniCode)
            {
                return false;
            }
        }
        return true;
    }
}
