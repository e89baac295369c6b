/// <summary>
/// One page of a novel book, under the book's scene code.
/// </summary>
public class StoryBookNovelBasic
{
    public int _sceneCode;
}
