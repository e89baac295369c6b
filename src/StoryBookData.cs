using System.Collections.Generic;

/// <summary>
/// The story book table, read once from XML.
/// </summary>
public static class StoryBookData
{
    private static StoryBookBasicList _storyBookBasicList;

    public static List<StoryBookBasic> GetStoryBookBasicList()
    {
        if (_storyBookBasicList == null)
        {
            _storyBookBasicList = XmlManager.LoadXML("StoryBookBasicList", typeof(StoryBookBasicList)) as StoryBookBasicList;
        }
        return _storyBookBasicList == null ? null : _storyBookBasicList._itemList;
    }

    /// <summary>
    /// The text of a book's new title.
    /// </summary>
    public static string GetNewTitleByTitleCode(int _titleCode)
    {
        return LocalTextData.GetLocalText(_titleCode);
    }
}
