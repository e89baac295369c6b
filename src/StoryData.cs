/// <summary>
/// The story table, read once from XML.
/// </summary>
public static class StoryData
{
    private static StoryDataBasicList _storyDataBasicList;

    public static StoryDataBasic GetStoryDataBasicByCode(int _code)
    {
        if (_storyDataBasicList == null)
        {
            _storyDataBasicList = XmlManager.LoadXML("StoryDataBasicList", typeof(StoryDataBasicList)) as StoryDataBasicList;
        }
        foreach (StoryDataBasic _basic in _storyDataBasicList._itemList)
        {
            if (_basic._code == _code)
            {
                return _basic;
            }
        }
        return null;
    }
}
