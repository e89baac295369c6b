/// <summary>
/// Where the campaign's flow stands: nothing pending, or a chapter just cleared whose next chapter
/// the map moves on to.
/// </summary>
public enum CampaignModeState
{
    CMS_NONE = 0,
    CMS_NEXTCHAPTEREVENT,
}
