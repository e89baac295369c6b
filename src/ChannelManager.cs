/// <summary>
/// The chat channel. Plain stand-in for the chat service, which is not here: an alarm (a new
/// character made or grown, told to the channel) is written to the log.
/// </summary>
public class ChannelManager
{
    private static ChannelManager _instance = null;

    public static ChannelManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ChannelManager();
            }
            return _instance;
        }
    }

    public void SendAlarm(ElementType _type, int _alarmType, uint _invenIndex)
    {
        GameUtil.Log("ChannelManager.SendAlarm " + _type + " " + _alarmType + " : " + _invenIndex);
    }
}
