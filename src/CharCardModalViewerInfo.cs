/// <summary>
/// What the character card window shows: the character, and how.
/// </summary>
public class CharCardModalViewerInfo
{
    public CharacterViewerType _viewerType;
    public BattleCharData _battleCharData;

    public CharCardModalViewerInfo(CharacterViewerType _viewerType, BattleCharData _battleCharData)
    {
        this._viewerType = _viewerType;
        this._battleCharData = _battleCharData;
    }
}
