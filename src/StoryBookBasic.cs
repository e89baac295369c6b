/// <summary>
/// One book of the story book: its kind (1 a talk, 2 a novel), the story it plays, its picture,
/// name and title, and the campaign stage of a season after which it opens.
/// </summary>
public class StoryBookBasic
{
    public int _index;
    public int _type;
    public int _sceneCode;
    public string _thumb;
    public string _itemNameText;
    public int _titleCode;
    public int _checkSeason;
    public int _openCampaignStage;
}
