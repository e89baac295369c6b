/// <summary>
/// One page of a novel book: the book's scene code and the page's text.
/// </summary>
public class StoryBookNovelBasic
{
    public int _sceneCode;
    public string _text;
}
