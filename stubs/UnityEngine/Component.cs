// Stand-in for UnityEngine.Component, Behaviour and Transform: scripts hang on a GameObject, and the
// transforms make the hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject _gameObject;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject.transform; }
        }

        public override string name
        {
            get { return _gameObject.name; }
            set { _gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public void SendMessage(string _methodName)
        {
            _gameObject.SendMessage(_methodName);
        }

        public void SendMessage(string _methodName, object _value)
        {
            _gameObject.SendMessage(_methodName, _value);
        }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                if (this is MonoBehaviour _behaviour && _gameObject.activeInHierarchy && _behaviour._awoken)
                    Engine.Call(_behaviour, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform _parent;
        [NonSerialized] internal readonly List<Transform> _children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return _parent == null ? this : _parent.root; }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        /// <summary>Turns the transform about its own axes by the given degrees.</summary>
        public void Rotate(float _xAngle, float _yAngle, float _zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(_xAngle, _yAngle, _zAngle);
        }

        public Transform GetChild(int _index)
        {
            return _children[_index];
        }

        public void SetParent(Transform _newParent)
        {
            SetParent(_newParent, true);
        }

        public void SetParent(Transform _newParent, bool _worldPositionStays)
        {
            bool _was = _gameObject.activeInHierarchy;
            if (_parent != null)
                _parent._children.Remove(this);
            _parent = _newParent;
            if (_parent != null)
                _parent._children.Add(this);
            bool _now = _gameObject.activeInHierarchy;
            if (!_was && _now)
                Engine.Activate(_gameObject);
            else if (_was && !_now)
                Engine.Deactivate(_gameObject);
        }

        /// <summary>
        /// Finds a child by name, or by a path such as "Panel/Label"; inactive children count.
        /// </summary>
        public Transform Find(string _path)
        {
            Transform _node = this;
            foreach (string _name in _path.Split('/'))
            {
                Transform _next = null;
                foreach (Transform _child in _node._children)
                {
                    if (_child.name == _name && !_child._destroyed)
                    {
                        _next = _child;
                        break;
                    }
                }
                if (_next == null)
                    return null;
                _node = _next;
            }
            return _node;
        }
    }
}
