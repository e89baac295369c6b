/// <summary>
/// The chat window's tabs; the channel's own chat is the first.
/// </summary>
public enum ChannelTabType
{
    CTT_CHANNEL = 0,
}
