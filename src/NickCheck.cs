/// <summary>
/// The result of a nickname's check: NC_OK may be sent to the server.
/// </summary>
public enum NickCheck
{
    NC_OK = 0,
    NC_KOR_JAMO,
    NC_SPECIAL_STRING,
    NC_BLOCK_NICK,
}
