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
    /// <summary>
    /// The text of the story of that code, or an empty text when the table holds none.
    /// </summary>
    public static string GetStroyDataListText(int _code)
    {
        StoryDataBasic _basic = GetStoryDataBasicByCode(_code);
        return _basic == null ? string.Empty : _basic._storyDescription;
    }

    /// <summary>
    /// The stage's story when it has a large talk before the battle, or null.
    /// </summary>
    public static StoryDataBasic GetCampaignStoryByLargeStory(CampaignModeBattleBasic _battleBasic)
    {
        return GetLargeStory(_battleBasic._storyDataListCode);
    }

    /// <summary>
    /// The spin-off stage's story when it has a large talk before the battle, or null.
    /// </summary>
    public static StoryDataBasic GetCampaignSpinoffStoryByLargeStory(CampaignSpinoffBattleBasic _battleBasic)
    {
        return GetLargeStory(_battleBasic._storyDataListCode);
    }

    static StoryDataBasic GetLargeStory(int _storyCode)
    {
        StoryDataBasic _basic = GetStoryDataBasicByCode(_storyCode);
        if (_basic == null || _basic._startTalkStartCode == 0)
        {
            return null;
        }
        return _basic;
    }
}
