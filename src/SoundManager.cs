using UnityEngine;

/// <summary>
/// Plays the background music; it stays across scenes, and a second one from a reloaded scene
/// removes itself.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance = null;

    public AudioSource _audioSourceBGM;

    private string _bgmName = string.Empty;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }

    public void PlayBGM()
    {
        _audioSourceBGM.Play();
    }

    public void StopBGM()
    {
        _audioSourceBGM.Stop();
    }

    /// <summary>
    /// Background music changes only when another piece is asked for; effects go to the log, as
    /// this build has no effect sources.
    /// </summary>
    public void PlayAudio(SoundType _type, string _soundName)
    {
        if (_type == SoundType.ST_BGM)
        {
            if (_bgmName != _soundName || !_audioSourceBGM.isPlaying)
            {
                _bgmName = _soundName;
                PlayBGM();
            }
        }
        else
        {
            GameUtil.Log("PlayAudio " + _type + " : " + _soundName);
        }
    }

    /// <summary>
    /// Stops the music that plays.
    /// </summary>
    public void StopAudio()
    {
        StopBGM();
    }
}
