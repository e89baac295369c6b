using UnityEngine;

public static class GameUtil
{
    public static void Log(string _text)
    {
        Debug.Log(_text);
    }
}
