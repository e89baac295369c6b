/// <summary>
/// A talk of the talk book: a large talk (the talk window's scenes) or a small one (a battle script).
/// </summary>
public enum StoryTalkBookType
{
    STBY_LARGE_TALK = 0,
    STBY_SMALL_TALK,
}
