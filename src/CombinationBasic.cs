/*
 * One combination recipe from XML: a result character built either from up to four character
 * materials or from one growth resource, plus runtime fields derived from them. Init must run
 * after deserialization to build the material lists and the result unique code.
 * UpdateAbleCombinationList counts owned materials against required ones and caches availability,
 * which IsCombinationAble and GetValue then read.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

/*
    합성/전승 노드 정보 클래스					
*/
public class CombinationBasic
{
    public uint _index; // 11002
    public int _combinationTab; // 조합 가능여부
    public int _eventType; // 조한창에 사용하는 이벤트 타입 
    public int _resultCharCode; // 캐릭터 코드 
    public int _materialCharCode1; // 캐릭터 재료1. 재료 코드가 0이면 체크하지 않는다.
    public int _materialCharCode2; // 캐릭터 재료2
    public int _materialCharCode3; // 캐릭터 재료3
    public int _materialCharCode4; // 캐릭터 재료4
    public int _materialResourceCode; // 성장자원 코드
    public int _materialResourceNumber; // 성장자원 재료 수
    public int _combinationGold; // 필요 골드 타입

    private List<CharGrowthResource> _combinationResourceList;
    private List<int> _materialCharCodeList;
    private bool _isAble;
    private int _stuffInvenCount;
    private int _stuffConditionCount;
    private int _resultCharUnicode;

    public int GetValue()
    {
        int value = 0;
        
        // Sort weight: an active event recipe adds 100000, a satisfied material count adds 10000,
        // and each owned material adds one. For example, an active event recipe owning 3 of 2
        // needed materials scores 100000 + 10000 + 3 = 110003.
        if (_eventType == (int)CombinationType.CT_EVENT && EventDateManager.IsEventCheckByTypeAndCode(1, _index) == true)
        {
            value += 100000;
        }

        if (_stuffInvenCount >= _stuffConditionCount)
        {
            value += 10000;
        }

        value += _stuffInvenCount;
        return value;
    }

    public bool IsCombinationAble()
    {
        return _isAble;
    }

    public int GetStuffInvenCount()
    {
        return _stuffInvenCount;
    }

    public int GetStuffConditionCount()
    {
        return _stuffConditionCount;
    }

    public void UpdateCombinationAbleInfo()
    {
        _stuffInvenCount = 0;
        _stuffConditionCount = 0;

        // Character recipes count how many listed material codes the character inventory reports
        // as usable, one per code. Resource recipes sum the owned item counts and the required
        // counts across the resource list.
        if (IsResourceByChar())
        {
            _stuffConditionCount = GetMaterialCharCount();

            List<int> _materialCharCodeList = GetMaterialCharCodeList();

            for (int i = 0, _materialCharCodeListCount = _materialCharCodeList.Count; i < _materialCharCodeListCount; ++i)
            {
                if (CharInvenManager.IsCombinationStuffByCharCode(_materialCharCodeList[i]))
                {
                    _stuffInvenCount++;
                }
            }
        }
        else
        {
            List<CharGrowthResource> _resourceList = GetResourceList();

            for (int i = 0, _resourceListCount = _resourceList.Count; i < _resourceListCount; ++i)
            {
                _stuffInvenCount += ItemInvenManager.GetItemInvenCountByCode((int)ItemInvenBasic.ItemCategory.IC_RESOURCE, _resourceList[i]._code);

                _stuffConditionCount += _resourceList[i]._count;
            }
        }

        // Available when owned reaches required; for example, needing 5 resources and owning 7
        // gives true. A recipe with no materials has 0 of 0 and is available.
        if (_stuffConditionCount <= _stuffInvenCount)
        {
            _isAble = true;
        }
        else
        {
            _isAble = false;
        }
    }

    public void Init()
    {
        _combinationResourceList = new List<CharGrowthResource>();

        // The resource is added only when both code and count are positive, so a recipe without a
        // resource code has an empty resource list.
        if (_materialResourceCode > 0 && _materialResourceNumber > 0)
        {
            _combinationResourceList.Add(new CharGrowthResource(_materialResourceCode, _materialResourceNumber));
        }

        _materialCharCodeList = new List<int>();
        if (_materialCharCode1 != 0)
        {
            _materialCharCodeList.Add(_materialCharCode1);
        }

        if (_materialCharCode2 != 0)
        {
            _materialCharCodeList.Add(_materialCharCode2);
        }

        if (_materialCharCode3 != 0)
        {
            _materialCharCodeList.Add(_materialCharCode3);
        }

        if (_materialCharCode4 != 0)
        {
            _materialCharCodeList.Add(_materialCharCode4);
        }

        // The unique code drops the last digit of the result code; for example, 12345 becomes
        // 1234.
        _resultCharUnicode = _resultCharCode / 10;
    }

    public bool IsResourceByChar()
    {
        // A resource code of 0 means the recipe consumes characters instead of a growth resource.
        if (_materialResourceCode == 0)
        {
            return true;
        }
        return false;
    }

    public int GeResultCharUniqueCode()
    {
        return _resultCharUnicode;
    }

    public List<int> GetMaterialCharCodeList()
    {
        return _materialCharCodeList;
    }

    public int GetMaterialCharCount()
    {
        return _materialCharCodeList.Count; 
    }

    public List<CharGrowthResource> GetResourceList()
    {
        return _combinationResourceList;
    }

    public CombinationType GetEventType()
    {
        return (CombinationType)_eventType;
    }

    public bool IsMaterial(int _code)
    {
        int _materialCharCodeListCount = 0;
        _materialCharCodeListCount = _materialCharCodeList.Count;

        // Matches a material with the same unique code whose full code is not above the given one.
        // For example, material 12342 accepts codes 12342 to 12349 but not 12341.
        int _charUniqueCode = _code / 10;

        for (int i = 0; i < _materialCharCodeListCount; ++i)
        {
            if ((_materialCharCodeList[i] / 10) != _charUniqueCode)
            {
                continue;
            }

            if (_materialCharCodeList[i] <= _code)
            {
                return true;
            }
        }

        return false;
    }

    // 전승창 타입 체크 (캐릭터, 재료) 합성에 사용합니다.
    public int GetWindowType()
    {
        return _combinationTab;
    }
}
