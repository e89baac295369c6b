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

    public List<StoryTalkDataBasic> GetStartTalkList()
    {
        return _startTalkList;
    }

    public List<StoryTalkDataBasic> GetEndTalkList()
    {
        return _endTalkList;
    }
}
