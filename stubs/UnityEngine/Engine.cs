// Stand-in for the engine's player loop, the host's side of the engine stand-in: the Launcher and
// the tests register scenes and assets, load a scene and run frames through it. Lifecycle messages
// (Awake, OnEnable, Start, Update, OnDisable, OnDestroy) are called by reflection, as the engine
// does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Game time of one frame; fixed so that runs repeat.</summary>
        public const float FrameStep = 1f / 30f;

        static readonly Dictionary<int, KeyValuePair<string, Action>> _scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly List<GameObject> _objects = new List<GameObject>();
        internal static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> _destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<MonoBehaviour> _pendingAwake = new List<MonoBehaviour>();
        static readonly Dictionary<string, Object> _resources = new Dictionary<string, Object>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> _messageCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static int _building;
        static int _pendingScene = -1;

        public static int FrameCount { get; private set; }
        public static float GameTime { get; private set; }
        public static int LoadedScene { get; private set; } = -1;
        public static string PersistentDataPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
        public static string DataPath = System.IO.Path.Combine(AppContext.BaseDirectory, "data");
        public static bool QuitRequested { get; internal set; }
        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>Sends what Debug logs; the Launcher keeps it off the screen text.</summary>
        public static System.IO.TextWriter Log = Console.Error;

        public static void RegisterScene(int _index, string _name, Action _build)
        {
            _scenes[_index] = new KeyValuePair<string, Action>(_name, _build);
        }

        public static string SceneName(int _index)
        {
            KeyValuePair<string, Action> _scene;
            return _scenes.TryGetValue(_index, out _scene) ? _scene.Key : null;
        }

        /// <summary>Registers an asset for Resources.Load under its path.</summary>
        public static void RegisterResource(string _path, Object _asset)
        {
            _resources[_path] = _asset;
        }

        internal static Object FindResource(string _path)
        {
            Object _asset;
            return _resources.TryGetValue(_path, out _asset) ? _asset : null;
        }

        /// <summary>
        /// Within the returned scope Awake and OnEnable wait until the scope ends, so a scene or a copy
        /// has all its fields wired first, as after the engine's deserialization.
        /// </summary>
        public static IDisposable Building()
        {
            ++_building;
            return new Scope();
        }

        sealed class Scope : IDisposable
        {
            bool _disposed;

            public void Dispose()
            {
                if (_disposed)
                    return;
                _disposed = true;
                if (--_building > 0)
                    return;
                MonoBehaviour[] _list = _pendingAwake.ToArray();
                _pendingAwake.Clear();
                foreach (MonoBehaviour _behaviour in _list)
                {
                    if (!_behaviour._destroyed && _behaviour._gameObject.activeInHierarchy)
                        Wake(_behaviour);
                }
            }
        }

        public static void LoadScene(int _index)
        {
            _pendingScene = _index;
        }

        /// <summary>The run's end: PlayerPrefs are written, as the engine writes them when the application quits.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Runs one frame: a pending scene load, Start, Update, the coroutines, LateUpdate, then the
        /// destruction queue.
        /// </summary>
        public static void Frame()
        {
            // Unlike Unity's player loop, no FixedUpdate, physics, rendering or OnGUI pass runs,
            // so only Start, Update, the coroutines and LateUpdate reach scripts.
            if (_pendingScene >= 0)
                DoLoadScene();

            foreach (MonoBehaviour _behaviour in LiveBehaviours())
            {
                if (!_behaviour._started && _behaviour._awoken && Live(_behaviour))
                {
                    _behaviour._started = true;
                    object _result = Call(_behaviour, "Start");
                    if (_result is IEnumerator _routine)
                        StartCoroutine(_behaviour, _routine, null);
                }
            }
            foreach (MonoBehaviour _behaviour in LiveBehaviours())
            {
                if (_behaviour._started && Live(_behaviour))
                    Call(_behaviour, "Update");
            }
            foreach (Coroutine _coroutine in _coroutines.ToArray())
            {
                if (!_coroutine._done && Ready(_coroutine))
                    Resume(_coroutine);
            }
            foreach (MonoBehaviour _behaviour in LiveBehaviours())
            {
                if (_behaviour._started && Live(_behaviour))
                    Call(_behaviour, "LateUpdate");
            }
            FlushDestroy(false);
            ++FrameCount;
            GameTime += FrameStep;
        }

        /// <summary>Clears every object, scene, asset and setting of a run, for the next test.</summary>
        public static void Reset()
        {
            foreach (GameObject _gameObject in _objects.ToArray())
            {
                if (_gameObject.transform.parent == null)
                    QueueDestroy(_gameObject, 0f);
            }
            FlushDestroy(true);
            _objects.Clear();
            _coroutines.Clear();
            _destroyQueue.Clear();
            _pendingAwake.Clear();
            _scenes.Clear();
            _resources.Clear();
            _building = 0;
            _pendingScene = -1;
            LoadedScene = -1;
            FrameCount = 0;
            GameTime = 0f;
            QuitRequested = false;
            OpenedUrls.Clear();
            PlayerPrefs.Unload();
        }

        static void DoLoadScene()
        {
            int _index = _pendingScene;
            _pendingScene = -1;
            foreach (GameObject _gameObject in _objects.ToArray())
            {
                if (_gameObject.transform.parent == null && !_gameObject._dontDestroyOnLoad)
                    QueueDestroy(_gameObject, 0f);
            }
            FlushDestroy(true);
            LoadedScene = _index;
            KeyValuePair<string, Action> _scene;
            if (!_scenes.TryGetValue(_index, out _scene))
            {
                Debug.LogError("Scene " + _index + " couldn't be loaded because it has not been added to the build settings");
                return;
            }
            using (Building())
                _scene.Value();
        }

        /// <summary>The objects at the top of the hierarchy, in the order they were made.</summary>
        public static List<GameObject> RootObjects()
        {
            List<GameObject> _roots = new List<GameObject>();
            foreach (GameObject _gameObject in SceneObjects())
            {
                if (_gameObject.transform.parent == null)
                    _roots.Add(_gameObject);
            }
            return _roots;
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject _gameObject in _objects.ToArray())
            {
                if (!_gameObject._destroyed)
                    yield return _gameObject;
            }
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> _list = new List<MonoBehaviour>();
            foreach (GameObject _gameObject in _objects.ToArray())
            {
                if (_gameObject._destroyed || !_gameObject.activeInHierarchy)
                    continue;
                foreach (Component _component in _gameObject._components)
                {
                    if (_component is MonoBehaviour _behaviour)
                        _list.Add(_behaviour);
                }
            }
            return _list;
        }

        static bool Live(MonoBehaviour _behaviour)
        {
            return !_behaviour._destroyed && _behaviour._enabled && _behaviour._gameObject.activeInHierarchy;
        }

        internal static void AddObject(GameObject _gameObject)
        {
            _objects.Add(_gameObject);
        }

        internal static void Added(MonoBehaviour _behaviour)
        {
            if (_building > 0)
                _pendingAwake.Add(_behaviour);
            else if (_behaviour._gameObject.activeInHierarchy)
                Wake(_behaviour);
        }

        static void Wake(MonoBehaviour _behaviour)
        {
            if (!_behaviour._awoken)
            {
                _behaviour._awoken = true;
                Call(_behaviour, "Awake");
            }
            if (_behaviour._enabled && !_behaviour._destroyed && _behaviour._gameObject.activeInHierarchy)
                Call(_behaviour, "OnEnable");
        }

        internal static void Activate(GameObject _gameObject)
        {
            if (_building > 0)
                return;
            foreach (MonoBehaviour _behaviour in Behaviours(_gameObject))
            {
                if (_pendingAwake.Contains(_behaviour))
                    continue;
                if (!_behaviour._destroyed && _behaviour._gameObject.activeInHierarchy)
                    Wake(_behaviour);
            }
        }

        internal static void Deactivate(GameObject _gameObject)
        {
            foreach (MonoBehaviour _behaviour in Behaviours(_gameObject))
            {
                if (_behaviour._awoken && _behaviour._enabled && !_behaviour._destroyed)
                    Call(_behaviour, "OnDisable");
                foreach (Coroutine _coroutine in _coroutines.ToArray())
                {
                    if (_coroutine._owner == (object)_behaviour)
                        Stop(_coroutine);
                }
            }
        }

        /// <summary>The scripts of an object and its children, parents first.</summary>
        static List<MonoBehaviour> Behaviours(GameObject _gameObject)
        {
            List<MonoBehaviour> _list = new List<MonoBehaviour>();
            foreach (Component _component in _gameObject._components.ToArray())
            {
                if (_component is MonoBehaviour _behaviour)
                    _list.Add(_behaviour);
            }
            foreach (Transform _child in _gameObject.transform._children.ToArray())
                _list.AddRange(Behaviours(_child.gameObject));
            return _list;
        }

        internal static void QueueDestroy(Object _object, float _delay)
        {
            _destroyQueue.Add(new KeyValuePair<Object, float>(_object, GameTime + _delay));
        }

        static void FlushDestroy(bool _all)
        {
            foreach (KeyValuePair<Object, float> _pair in _destroyQueue.ToArray())
            {
                if (!_all && _pair.Value > GameTime)
                    continue;
                _destroyQueue.Remove(_pair);
                if (_pair.Key._destroyed)
                    continue;
                if (_pair.Key is GameObject _gameObject)
                    DestroyObject(_gameObject);
                else if (_pair.Key is Component _component)
                    DestroyComponent(_component);
                else
                    _pair.Key._destroyed = true;
            }
        }

        static void DestroyObject(GameObject _gameObject)
        {
            bool _active = _gameObject.activeInHierarchy;
            foreach (MonoBehaviour _behaviour in Behaviours(_gameObject))
            {
                if (_active && _behaviour._awoken && _behaviour._enabled)
                    Call(_behaviour, "OnDisable");
                if (_behaviour._awoken)
                    Call(_behaviour, "OnDestroy");
            }
            MarkDestroyed(_gameObject);
            if (_gameObject.transform._parent != null)
                _gameObject.transform._parent._children.Remove(_gameObject.transform);
        }

        static void MarkDestroyed(GameObject _gameObject)
        {
            foreach (Transform _child in _gameObject.transform._children.ToArray())
                MarkDestroyed(_child.gameObject);
            foreach (Component _component in _gameObject._components)
            {
                _component._destroyed = true;
                StopOwned(_component);
            }
            _gameObject._destroyed = true;
            _objects.Remove(_gameObject);
        }

        static void DestroyComponent(Component _component)
        {
            if (_component is MonoBehaviour _behaviour && _behaviour._awoken)
            {
                if (_behaviour._enabled && _behaviour._gameObject.activeInHierarchy)
                    Call(_behaviour, "OnDisable");
                Call(_behaviour, "OnDestroy");
            }
            _component._destroyed = true;
            _component._gameObject._components.Remove(_component);
            StopOwned(_component);
        }

        static void StopOwned(Component _component)
        {
            foreach (Coroutine _coroutine in _coroutines.ToArray())
            {
                if (_coroutine._owner == (object)_component)
                    Stop(_coroutine);
            }
        }

        /// <summary>Calls a lifecycle message if the script has it; returns what it returned.</summary>
        internal static object Call(MonoBehaviour _behaviour, string _message)
        {
            MethodInfo _method = FindMessage(_behaviour.GetType(), _message);
            if (_method == null)
                return null;
            return Invoke(_behaviour, _method, null);
        }

        static MethodInfo FindMessage(Type _type, string _message)
        {
            Dictionary<string, MethodInfo> _methods;
            if (!_messageCache.TryGetValue(_type, out _methods))
                _messageCache[_type] = _methods = new Dictionary<string, MethodInfo>();
            MethodInfo _found;
            if (_methods.TryGetValue(_message, out _found))
                return _found;
            for (Type _node = _type; _found == null && _node != null && _node != typeof(MonoBehaviour); _node = _node.BaseType)
            {
                foreach (MethodInfo _method in _node.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (_method.Name == _message && _method.GetParameters().Length == 0)
                    {
                        _found = _method;
                        break;
                    }
                }
            }
            _methods[_message] = _found;
            return _found;
        }

        /// <summary>
        /// Invokes a script's method; like the engine, an exception is logged and the frame goes on.
        /// </summary>
        internal static object Invoke(object _target, MethodInfo _method, object[] _arguments)
        {
            try
            {
                return _method.Invoke(_target, _arguments);
            }
            catch (TargetInvocationException _exception)
            {
                Debug.LogException(_exception.InnerException);
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour _owner, IEnumerator _routine, string _methodName)
        {
            if (_routine == null)
                return null;
            if (!_owner._gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + _owner.name + "' is inactive!");
                return null;
            }
            Coroutine _coroutine = new Coroutine(_owner, _routine, _methodName);
            _coroutines.Add(_coroutine);
            Resume(_coroutine);
            return _coroutine;
        }

        internal static void Stop(Coroutine _coroutine)
        {
            _coroutine._done = true;
            _coroutines.Remove(_coroutine);
            if (_coroutine._child != null)
                Stop(_coroutine._child);
        }

        static bool Ready(Coroutine _coroutine)
        {
            if (FrameCount < _coroutine._resumeFrame)
                return false;
            object _wait = _coroutine._wait;
            if (_wait is WaitForSeconds || _wait is WaitForSecondsRealtime)
                return GameTime >= _coroutine._until;
            if (_wait is Coroutine _child)
                return _child._done;
            if (_wait is AsyncOperation _operation)
                return _operation.isDone;
            // Any other yielded value, null included, resumes on the next frame's coroutine pass,
            // whereas Unity's WaitForEndOfFrame, for example, resumes at the end of the same
            // frame.
            return true;
        }

        static void Resume(Coroutine _coroutine)
        {
            bool _next;
            try
            {
                _next = _coroutine._routine.MoveNext();
            }
            catch (Exception _exception)
            {
                Debug.LogException(_exception);
                _next = false;
            }
            if (!_next || _coroutine._done)
            {
                _coroutine._done = true;
                _coroutines.Remove(_coroutine);
                return;
            }
            object _current = _coroutine._routine.Current;
            _coroutine._resumeFrame = FrameCount + 1;
            _coroutine._child = null;
            if (_current is WaitForSeconds _seconds)
                _coroutine._until = GameTime + _seconds._seconds;
            else if (_current is WaitForSecondsRealtime _realtime)
                _coroutine._until = GameTime + _realtime._seconds;
            else if (_current is IEnumerator _nested)
                _current = _coroutine._child = StartCoroutine(_coroutine._owner, _nested, null);
            _coroutine._wait = _current;
        }
    }
}
