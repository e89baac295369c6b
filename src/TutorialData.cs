using System.Collections.Generic;

/// <summary>
/// The tutorial table.
/// </summary>
public static class TutorialData
{
    private static TutorialBasicList _tutorialBasicList;

    /// <summary>
    /// The tutorial's steps in order, or null when the table has none for it.
    /// </summary>
    public static List<TutorialBasic> GetTutorialBasicListByTutorialIndex(int _tutorialIndex)
    {
        if (_tutorialBasicList == null)
        {
            _tutorialBasicList = XmlManager.LoadXML("TutorialBasicList", typeof(TutorialBasicList)) as TutorialBasicList;
        }
        List<TutorialBasic> _list = _tutorialBasicList._itemList.FindAll(x => x._tutorialIndex == _tutorialIndex);
        if (_list.Count == 0)
        {
            return null;
        }
        _list.Sort((a, b) => a._step.CompareTo(b._step));
        return _list;
    }
}
