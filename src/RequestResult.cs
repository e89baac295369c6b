/// <summary>
/// Result code of a server reply.
/// </summary>
public enum RequestResult
{
    RR_SUCCESS = 0,
}
