/*
 * XML root holding all combination recipes. SetCombinationBasic runs Init on each recipe so its
 * material lists exist before use.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

/*
    합성/전승 노드 목록 클래스					
*/
public class CombinationBasicList
{
    [XmlElement(Type = typeof(CombinationBasic))]
    public List<CombinationBasic> _itemList;

    public void SetCombinationBasic()
    {
        for(int i = _itemList.Count, j = 0; j < i; ++j)
        {
            _itemList[j].Init();
        }
    }
}
