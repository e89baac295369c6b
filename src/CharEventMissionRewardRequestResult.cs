/// <summary>
/// Three result codes, 0 to 2 in declared order; CEMR_OK is 0.
/// </summary>
public enum CharEventMissionRewardRequestResult
{
    CEMR_OK,
    CEMR_NOT_YET,
    CEMR_EVENT_CLOSE,
}
