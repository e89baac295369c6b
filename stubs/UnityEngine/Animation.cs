// Stand-in for UnityEngine's Animation, AnimationClip and AnimationState: no posing, only which
// clips an Animation holds, which one plays (written to the log as it starts), its speed, and its
// end after the clip's length in game time (a clip of WrapMode.Loop plays until stopped).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode = WrapMode.Default;
    }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float speed = 1f;
        public float time;
    }

    public class Animation : Behaviour
    {
        private List<AnimationState> _states = new List<AnimationState>();
        private AnimationState _playing;
        private float _lastTime;

        public AnimationState this[string _name]
        {
            get { return _states.Find(x => x.name == _name); }
        }

        public void AddClip(AnimationClip _clip, string _newName)
        {
            RemoveClip(_newName);
            _states.Add(new AnimationState { name = _newName, clip = _clip });
        }

        public void RemoveClip(string _clipName)
        {
            AnimationState _state = this[_clipName];
            if (_state == null)
                return;
            if (_playing == _state)
                _playing = null;
            _states.Remove(_state);
        }

        public AnimationClip GetClip(string _name)
        {
            AnimationState _state = this[_name];
            return _state == null ? null : _state.clip;
        }

        public int GetClipCount()
        {
            return _states.Count;
        }

        /// <summary>Plays the clip of that name from its start; false when the Animation holds none.</summary>
        public bool Play(string _animation)
        {
            _playing = this[_animation];
            if (_playing == null)
                return false;
            _playing.time = 0f;
            _lastTime = Engine.GameTime;
            string _path = name;
            for (Transform _parent = transform.parent; _parent != null; _parent = _parent.parent)
                _path = _parent.name + "/" + _path;
            Debug.Log("Animation " + _path + " plays " + _animation);
            return true;
        }

        public void Stop()
        {
            _playing = null;
        }

        public bool isPlaying
        {
            get { return Advance() != null; }
        }

        public bool IsPlaying(string _name)
        {
            AnimationState _state = Advance();
            return _state != null && _state.name == _name;
        }

        /// <summary>The clip playing, its time moved on by the game time since the last look.</summary>
        AnimationState Advance()
        {
            if (_playing == null)
                return null;
            _playing.time += (Engine.GameTime - _lastTime) * _playing.speed;
            _lastTime = Engine.GameTime;
            if (_playing.clip.wrapMode != WrapMode.Loop && _playing.time >= _playing.clip.length)
                _playing = null;
            return _playing;
        }
    }
}
