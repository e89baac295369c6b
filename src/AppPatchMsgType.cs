/// <summary>
/// What the patch manager's OK handler does: start the download, or reload the patch scene.
/// </summary>
public enum AppPatchMsgType
{
    APMT_NONE = 0,
    APMT_PATCH,
    APMT_DOWNLOAD_FAILED,
}
