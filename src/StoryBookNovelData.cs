using System.Collections.Generic;

/// <summary>
/// The novel pages of the story book, read once from XML.
/// </summary>
public static class StoryBookNovelData
{
    private static StoryBookNovelBasicList _storyBookNovelBasicList;

    /// <summary>
    /// The pages of the novel of that scene code, in order, or null when it has none.
    /// </summary>
    public static List<StoryBookNovelBasic> GetStoryBookNovelBasicLIst(int _sceneCode)
    {
        if (_storyBookNovelBasicList == null)
        {
            _storyBookNovelBasicList = XmlManager.LoadXML("StoryBookNovelBasicList", typeof(StoryBookNovelBasicList)) as StoryBookNovelBasicList;
        }
        if (_storyBookNovelBasicList == null)
        {
            return null;
        }
        List<StoryBookNovelBasic> _list = _storyBookNovelBasicList._itemList.FindAll(x => x._sceneCode == _sceneCode);
        return _list.Count == 0 ? null : _list;
    }
}
