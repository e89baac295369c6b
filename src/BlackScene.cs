using System.Collections;
using UnityEngine;

/// <summary>
/// The black screen between scenes and windows: SetFadeIn darkens the screen and then calls its
/// delegate (the caller loads a scene or opens a window behind it); SetFadeOut clears it again. It
/// lives across scenes, so a fade that ends in a scene load finishes.
/// </summary>
public class BlackScene : MonoBehaviour
{
    public delegate void FadeCompleteDelegate();

    public const float DEFAULT_FADE_TIME = 0.3f;

    private static BlackScene _instance = null;

    /// <summary>
    /// 0 clear, 1 black.
    /// </summary>
    private float _alpha = 0f;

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

    public float GetAlpha()
    {
        return _alpha;
    }

    public void SetFadeIn(FadeCompleteDelegate _onComplete, float _time = DEFAULT_FADE_TIME)
    {
        StopAllCoroutines();
        StartCoroutine(Fade(1f, _time, _onComplete));
    }

    public void SetFadeOut(FadeCompleteDelegate _onComplete, float _time = DEFAULT_FADE_TIME)
    {
        StopAllCoroutines();
        StartCoroutine(Fade(0f, _time, _onComplete));
    }

    IEnumerator Fade(float _target, float _time, FadeCompleteDelegate _onComplete)
    {
        float _start = _alpha;
        float _elapsed = 0f;
        while (_elapsed < _time)
        {
            yield return null;
            _elapsed += Time.deltaTime;
            _alpha = _start + (_target - _start) * Mathf.Min(1f, _elapsed / _time);
        }
        _alpha = _target;
        if (_onComplete != null)
        {
            _onComplete();
        }
    }
}
