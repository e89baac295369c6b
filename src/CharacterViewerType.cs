/// <summary>
/// How the character card shows a character: as a fellow (one the user may have).
/// </summary>
public enum CharacterViewerType
{
    CVT_FELLOW,
}
