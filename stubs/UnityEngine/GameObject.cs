// Stand-in for UnityEngine.GameObject: a node of the hierarchy with its components, activation and
// SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1,
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool _dontDestroyOnLoad;
        private readonly Transform _transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string _name) : this(_name, true)
        {
        }

        internal GameObject(string _name, bool _active)
        {
            name = _name;
            _activeSelf = _active;
            _transform = new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
            Engine.AddObject(this);
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (_destroyed)
                    return false;
                for (Transform _node = _transform; _node != null; _node = _node._parent)
                {
                    if (!_node._gameObject._activeSelf)
                        return false;
                }
                return true;
            }
        }

        public void SetActive(bool _value)
        {
            if (_activeSelf == _value)
                return;
            bool _was = activeInHierarchy;
            _activeSelf = _value;
            bool _now = activeInHierarchy;
            if (!_was && _now)
                Engine.Activate(this);
            else if (_was && !_now)
                Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type _type)
        {
            Component _component = (Component)Activator.CreateInstance(_type);
            _component._gameObject = this;
            _components.Add(_component);
            if (_component is MonoBehaviour _behaviour)
                Engine.Added(_behaviour);
            return _component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type _type)
        {
            foreach (Component _component in _components)
            {
                if (_type.IsInstanceOfType(_component) && !_component._destroyed)
                    return _component;
            }
            return null;
        }

        public static GameObject Find(string _name)
        {
            foreach (GameObject _gameObject in Engine.SceneObjects())
            {
                if (!_gameObject.activeInHierarchy)
                    continue;
                if (_name.Contains("/"))
                {
                    string _path = _name.TrimStart('/');
                    int _slash = _path.IndexOf('/');
                    if (_gameObject.transform.parent == null && _gameObject.name == _path.Substring(0, _slash))
                    {
                        Transform _found = _gameObject.transform.Find(_path.Substring(_slash + 1));
                        if (_found != null && _found.gameObject.activeInHierarchy)
                            return _found.gameObject;
                    }
                }
                else if (_gameObject.name == _name)
                {
                    return _gameObject;
                }
            }
            return null;
        }

        public void SendMessage(string _methodName)
        {
            Send(_methodName, null, false, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string _methodName, object _value)
        {
            Send(_methodName, _value, true, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string _methodName, object _value, SendMessageOptions _options)
        {
            Send(_methodName, _value, true, _options);
        }

        /// <summary>
        /// Calls the method on every script of this object; like the engine, an inactive object
        /// receives nothing.
        /// </summary>
        void Send(string _methodName, object _value, bool _hasValue, SendMessageOptions _options)
        {
            if (!activeInHierarchy)
                return;
            bool _received = false;
            foreach (Component _component in _components.ToArray())
            {
                if (!(_component is MonoBehaviour) || _component._destroyed)
                    continue;
                MethodInfo _method = FindMessageMethod(_component.GetType(), _methodName, _value, _hasValue);
                if (_method == null)
                    continue;
                _received = true;
                ParameterInfo[] _parameters = _method.GetParameters();
                object[] _arguments = null;
                if (_parameters.Length == 1)
                    _arguments = new object[] { _hasValue ? _value : (_parameters[0].HasDefaultValue ? _parameters[0].DefaultValue : null) };
                if (_parameters.Length == 1 && _hasValue && IsNumberFor(_parameters[0].ParameterType, _value))
                    _arguments[0] = Convert.ChangeType(_value, _parameters[0].ParameterType);
                Engine.Invoke(_component, _method, _arguments);
            }
            if (!_received && _options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + _methodName + " has no receiver! (" + name + ")");
        }

        static MethodInfo FindMessageMethod(Type _type, string _methodName, object _value, bool _hasValue)
        {
            MethodInfo _withoutParameter = null;
            for (; _type != null && _type != typeof(MonoBehaviour); _type = _type.BaseType)
            {
                foreach (MethodInfo _method in _type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (_method.Name != _methodName)
                        continue;
                    ParameterInfo[] _parameters = _method.GetParameters();
                    if (_parameters.Length == 0)
                    {
                        if (!_hasValue)
                            return _method;
                        _withoutParameter = _withoutParameter ?? _method;
                    }
                    else if (_parameters.Length == 1)
                    {
                        Type _parameterType = _parameters[0].ParameterType;
                        if (!_hasValue)
                        {
                            if (_parameters[0].HasDefaultValue)
                                _withoutParameter = _withoutParameter ?? _method;
                        }
                        else if (_value == null ? !_parameterType.IsValueType : _parameterType.IsInstanceOfType(_value) || IsNumberFor(_parameterType, _value))
                        {
                            return _method;
                        }
                    }
                }
            }
            return _withoutParameter;
        }

        /// <summary>
        /// An int reaches a parameter of another integer type, as a number typed for it.
        /// </summary>
        static bool IsNumberFor(Type _parameterType, object _value)
        {
            return _value is int && _parameterType != typeof(int) && _parameterType.IsPrimitive && _parameterType != typeof(bool) && _parameterType != typeof(char);
        }
    }
}
