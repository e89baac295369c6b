// Stand-in for the engine's audio and video players: a device plays nothing here, so they keep the
// state that scripts set and read; an audio source writes the name of the clip it plays to the log.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            if (clip != null)
                Debug.Log("AudioSource " + name + " plays " + clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public string url;
        public bool isPlaying { get; private set; }

        public AudioSource GetTargetAudioSource(ushort _trackIndex)
        {
            AudioSource _source = GetComponent<AudioSource>();
            return _source != null ? _source : gameObject.AddComponent<AudioSource>();
        }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}

namespace UnityEngine.Assertions
{
    /// <summary>Holds the namespace that AppPatchManager imports; it calls nothing in it.</summary>
    public static class Assert
    {
    }
}

namespace UnityEngine.Events
{
    /// <summary>Holds the namespace that AppPatchManager imports; it calls nothing in it.</summary>
    public delegate void UnityAction();
}
