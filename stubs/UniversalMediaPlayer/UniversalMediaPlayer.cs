// Stand-in for the Universal Media Player plug-in, the video player of old Android devices: it plays
// nothing here and keeps the volume and state that the patch scene sets.
using UnityEngine;

public class UniversalMediaPlayer : MonoBehaviour
{
    public float Volume = 100f;
    public bool IsPlaying { get; private set; }

    public void Play()
    {
        IsPlaying = true;
    }
}
