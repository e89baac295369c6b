using System.Collections.Generic;

/// <summary>
/// One talk button of the talk book: a large talk's lines, or a small talk's battle script steps
/// with its background map, and the flag that its button is set with (the talk book passes whether
/// the talk has been seen).
/// </summary>
public class StoryTalkBook
{
    public StoryTalkBookType _talkType;
    public List<StoryTalkDataBasic> _largeTalkList;
    public int _startTalkCode;
    public int _endTalkcCode;
    public bool _isDisable;
    public string _smallTalkBackgroundMap;

    public StoryTalkBook(StoryTalkBookType _talkType, List<StoryTalkDataBasic> _largeTalkList, int _startTalkCode, int _endTalkcCode, bool _isDisable, string _smallTalkBackgroundMap)
    {
        this._talkType = _talkType;
        this._largeTalkList = _largeTalkList;
        this._startTalkCode = _startTalkCode;
        this._endTalkcCode = _endTalkcCode;
        this._isDisable = _isDisable;
        this._smallTalkBackgroundMap = _smallTalkBackgroundMap;
    }
}
