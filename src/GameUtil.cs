using System.Collections.Generic;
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

    private static List<GameObject> _dontDestroyObjectList = new List<GameObject>();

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

    public static void LogWarning(string _text)
    {
        Debug.LogWarning(_text);
    }

    /// <summary>
    /// The object's component of that type, or null for a missing object or component.
    /// </summary>
    public static T GetSafeComponent<T>(GameObject _object) where T : Component
    {
        if (_object == null)
            return null;
        return _object.GetComponent<T>();
    }

    /// <summary>
    /// The position that a table writes as "x,y,z" (a missing part is 0).
    /// </summary>
    public static Vector3 GetStringByVector(string _text)
    {
        float[] _values = new float[3];
        string[] _parts = (_text ?? string.Empty).Split(',');
        for (int i = 0; i < _parts.Length && i < 3; ++i)
        {
            float.TryParse(_parts[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _values[i]);
        }
        return new Vector3(_values[0], _values[1], _values[2]);
    }

    /// <summary>
    /// The character of that code at the level, as a deck entry with no equipment.
    /// </summary>
    public static SimpleBattleData ConvertSimpleByCharCode(int _code, short _level, int _costumeCode)
    {
        return new SimpleBattleData(_code, _level, 0, 0, 0, 0, 1, 0, 0, 0, _costumeCode, false, 0, 0);
    }

    /// <summary>
    /// Turns the object's depth round (its z position), so that it is drawn over what it was under.
    /// </summary>
    public static void ReverseZPosByTranform(Transform _transform)
    {
        Vector3 _position = _transform.localPosition;
        _transform.localPosition = new Vector3(_position.x, _position.y, -_position.z);
    }

    /// <summary>
    /// The hours of a time in seconds, within its day (0 to 23).
    /// </summary>
    public static int GetRemainHour(long _seconds)
    {
        return (int)(_seconds % 86400) / 3600;
    }

    /// <summary>
    /// The minutes of a time in seconds, within its hour (0 to 59).
    /// </summary>
    public static int GetRemainMin(long _seconds)
    {
        return (int)(_seconds % 3600) / 60;
    }

    /// <summary>
    /// The seconds of a time in seconds, within its minute (0 to 59).
    /// </summary>
    public static int GetRemainSec(int _seconds)
    {
        return _seconds % 60;
    }

    /// <summary>
    /// Whole days of a remaining time in seconds (90000 gives 1).
    /// </summary>
    public static int GetRemainDay(long _remainSec)
    {
        return (int)(_remainSec / 86400);
    }

    /// <summary>
    /// The screen's height over NGUI's reference height; the stand-in's screen is the reference, so 1.
    /// </summary>
    public static float GetNguiResolutionRatio()
    {
        return 1f;
    }

    /// <summary>
    /// A copy of the prefab at that path under the parent, named after the prefab and its place
    /// under the parent (Tile1, Tile2 ...); null when the path holds no prefab.
    /// </summary>
    public static GameObject GetPrefabs(string _path, Transform _parent)
    {
        GameObject _prefab = Resources.Load(_path, typeof(GameObject)) as GameObject;
        if (_prefab == null)
        {
            Log("GetPrefabs " + _path + " not found");
            return null;
        }
        GameObject _object = Object.Instantiate(_prefab, Vector3.zero, Quaternion.identity) as GameObject;
        _object.transform.parent = _parent;
        _object.transform.localScale = Vector3.one;
        _object.name = _prefab.name + _parent.childCount;
        return _object;
    }

    /// <summary>
    /// The sprite collection's prefab at that path, as the asset bundles hold it; null when none.
    /// </summary>
    public static GameObject LoadSpriteCollection(string _path)
    {
        return Resources.Load(_path, typeof(GameObject)) as GameObject;
    }
}
