/// <summary>
/// Kind of update prompt: a forced update offers only OK, the others OK and X.
/// </summary>
public enum AppVersionWarningType
{
    AVWT_FORCE = 0,
    AVWT_MAJOR_UPDATE,
    AVWT_REVISION_UPDATE,
}
