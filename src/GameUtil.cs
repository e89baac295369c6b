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

    /// <summary>
    /// A development build shows messages meant for the developers.
    /// </summary>
    public static bool IsBuildDevelop()
    {
        return Debug.isDebugBuild;
    }

    private static System.Collections.Generic.List<GameObject> _dontDestroyObjectList = new System.Collections.Generic.List<GameObject>();

    /// <summary>
    /// Keeps the objects that live across scenes.
    /// </summary>
    public static void AddDontDestroyObject(GameObject _object)
    {
        _dontDestroyObjectList.Add(_object);
    }

    /// <summary>
    /// The number as the int that a message handler takes.
    /// </summary>
    public static int ParseInt(int _value)
    {
        return _value;
    }

    /// <summary>
    /// The number as the uint that a message handler takes, e.g. an icon's unique index.
    /// </summary>
    public static uint ParseUInt(uint _value)
    {
        return _value;
    }

    /// <summary>
    public static void LogWarning(string _text)
    {
        Debug.LogWarning(_text);
    }

    /// <summary>
    /// The object's component of that type; a missing one is logged and gives null.
    /// </summary>
    public static T GetSafeComponent<T>(GameObject _object) where T : Component
    {
        T _component = _object.GetComponent<T>();
        if (_component == null)
        {
            Debug.LogError("GetSafeComponent: " + _object.name + " has no " + typeof(T).Name);
        }
        return _component;
    }

    /// <summary>
    /// The hours of a time in seconds, within its day (0 to 23).
    /// </summary>
    public static int GetRemainHour(int _seconds)
    {
        return (_seconds % 86400) / 3600;
    }

    /// <summary>
    /// The minutes of a time in seconds, within its hour (0 to 59).
    /// </summary>
    public static int GetRemainMin(int _seconds)
    {
        return (_seconds % 3600) / 60;
    }

    /// <summary>
    /// The seconds of a time in seconds, within its minute (0 to 59).
    /// </summary>
    public static int GetRemainSec(int _seconds)
    {
        return _seconds % 60;
    }
}
