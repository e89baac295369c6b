using UnityEngine;

/// <summary>
/// Plays the background music; it stays across scenes, and a second one from a reloaded scene
/// removes itself.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance = null;

    public AudioSource _audioSourceBGM;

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
}
