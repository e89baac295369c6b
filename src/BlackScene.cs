using System.Collections;
using UnityEngine;

/// <summary>
/// The black screen between scenes and windows: SetFadeIn darkens the screen and then calls its
/// delegate (the caller loads a scene or opens a window behind it); SetFadeOut clears it again. It
/// lives across scenes, so a fade that ends in a scene load finishes. Nothing is drawn: a fade is
/// its time.
/// </summary>
public class BlackScene : MonoBehaviour
{
    public delegate void FadeCompleteDelegate();

    public const float DEFAULT_FADE_TIME = 0.3f;

    private static BlackScene _instance = null;

    public static BlackScene instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject _object = new GameObject("BlackScene");
                DontDestroyOnLoad(_object);
                _instance = _object.AddComponent<BlackScene>();
            }
            return _instance;
        }
    }

    public void SetFadeIn(FadeCompleteDelegate _onComplete, float _time = DEFAULT_FADE_TIME)
    {
        StopAllCoroutines();
        StartCoroutine(Fade(_time, _onComplete));
    }

    public void SetFadeOut(FadeCompleteDelegate _onComplete, float _time = DEFAULT_FADE_TIME)
    {
        SetFadeIn(_onComplete, _time);
    }

    IEnumerator Fade(float _time, FadeCompleteDelegate _onComplete)
    {
        yield return new WaitForSeconds(_time);
        if (_onComplete != null)
        {
            _onComplete();
        }
    }
}
