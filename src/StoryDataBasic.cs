using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One story of the story table: its code, the talk before (start) and after (end).
/// </summary>
public class StoryDataBasic
{
    public int _code;
    public int _startTalkStartCode;
    public int _endTalkStartCode;

    [XmlElement(Type = typeof(StoryTalkDataBasic))]
    public List<StoryTalkDataBasic> _startTalkList = new List<StoryTalkDataBasic>();

    [XmlElement(Type = typeof(StoryTalkDataBasic))]
    public List<StoryTalkDataBasic> _endTalkList = new List<StoryTalkDataBasic>();

    /// <summary>
    /// The story's line of text (a chapter's name for a name row, a stage's word for its speaker)
    /// and the speaker who says it in the campaign, with the speaker's icon.
    /// </summary>
    public string _storyDescription = string.Empty;
    public string _ararmCharacterName = string.Empty;
    public string _ararmIconFile = string.Empty;

    public List<StoryTalkDataBasic> GetStartTalkList()
    {
        return _startTalkList;
    }

    public List<StoryTalkDataBasic> GetEndTalkList()
    {
        return _endTalkList;
    }
}
