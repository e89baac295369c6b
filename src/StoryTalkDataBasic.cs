/// <summary>
/// One line of a story talk: who speaks and what.
/// </summary>
public class StoryTalkDataBasic
{
    public string _name;
    public string _talkText;
}
