using UnityEngine;

public static class GameUtil
{
    public static void Log(string _text)
    {
        Debug.Log(_text);
    }

    /// <summary>
    /// The user's goods changed, so the web events' new-reward mark is checked again. Web events
    /// belong to the web event service, which is not rebuilt: as its plain stand-in, this writes the
    /// check to the log.
    /// </summary>
    public static void WebEventIssueCheck()
    {
        Log("WebEventIssueCheck");
    }

    /// <summary>
    /// Plays the named sound through the SoundManager, when there is one.
    /// </summary>
    public static void PlayAudio(SoundType _type, string _soundName)
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.PlayAudio(_type, _soundName);
        }
    }

    public static void LogWarning(string _text)
    {
        Debug.LogWarning(_text);
    }
}
