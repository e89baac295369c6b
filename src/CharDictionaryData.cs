/*
 * Loads the dictionary table from XML once, on whichever getter runs first, and both getters
 * return lists from that same cached object. The lists are returned directly, so changes a caller
 * makes show up in later calls.
 */
using System.Collections.Generic;

/// <summary>
/// The character dictionary's entries and its new-character titles, from the dictionary table.
/// </summary>
public static class CharDictionaryData
{
    private static CharDictionaryBasicList _charDictionaryBasicList;

    private static void LoadXML()
    {
        if (_charDictionaryBasicList == null)
        {
            _charDictionaryBasicList = XmlManager.LoadXML("CharDictionaryBasicList", typeof(CharDictionaryBasicList)) as CharDictionaryBasicList;
        }
    }

    public static List<CharDictionaryBasic> GetCharDictionaryList()
    {
        LoadXML();
        return _charDictionaryBasicList._itemList;
    }

    public static List<NewCharDictionaryBasic> GetNewCharDictionaryList()
    {
        LoadXML();
        return _charDictionaryBasicList._newCharList;
    }
}
