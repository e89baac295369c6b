// Stand-in for UnityEngine.Object: names, null after destruction, Instantiate with references
// remapped into the copy, Destroy at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool _destroyed;
        [NonSerialized] private string _name = string.Empty;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public static bool operator ==(Object _a, Object _b)
        {
            bool _aNull = ReferenceEquals(_a, null) || _a._destroyed;
            bool _bNull = ReferenceEquals(_b, null) || _b._destroyed;
            if (_aNull || _bNull)
                return _aNull && _bNull;
            return ReferenceEquals(_a, _b);
        }

        public static bool operator !=(Object _a, Object _b)
        {
            return !(_a == _b);
        }

        public static implicit operator bool(Object _object)
        {
            return _object != null;
        }

        public override bool Equals(object _other)
        {
            return ReferenceEquals(this, _other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public static void Destroy(Object _object, float _delay = 0f)
        {
            if (_object == null)
                return;
            Engine.QueueDestroy(_object, _delay);
        }

        public static void DontDestroyOnLoad(Object _object)
        {
            GameObject _gameObject = _object as GameObject ?? (_object as Component)?.gameObject;
            if (_gameObject != null)
                _gameObject.transform.root.gameObject._dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectOfType(typeof(T)) as T;
        }

        public static Object FindObjectOfType(Type _type)
        {
            foreach (GameObject _gameObject in Engine.SceneObjects())
            {
                if (!_gameObject.activeInHierarchy)
                    continue;
                Component _found = _gameObject.GetComponent(_type);
                if (_found != null)
                    return _found;
            }
            return null;
        }

        public static T Instantiate<T>(T _original) where T : Object
        {
            return (T)Instantiate((Object)_original);
        }

        public static Object Instantiate(Object _original, Vector3 _position, Quaternion _rotation)
        {
            Object _copy = Instantiate(_original);
            Transform _transform = (_copy as GameObject)?.transform ?? (_copy as Component)?.transform;
            if (_transform != null)
            {
                _transform.localPosition = _position;
                _transform.localRotation = _rotation;
            }
            return _copy;
        }

        public static T Instantiate<T>(T _original, Vector3 _position, Quaternion _rotation) where T : Object
        {
            return (T)Instantiate((Object)_original, _position, _rotation);
        }

        public static Object Instantiate(Object _original)
        {
            if (_original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject _source = _original as GameObject ?? ((Component)_original).gameObject;

            Dictionary<Object, Object> _map = new Dictionary<Object, Object>();
            GameObject _copy;
            using (Engine.Building())
            {
                _copy = CopyHierarchy(_source, null, _map);
                _copy.name = _source.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> _pair in _map)
                {
                    if (_pair.Key is Component && !(_pair.Key is Transform))
                        CopyFields(_pair.Key, _pair.Value, _map);
                }
            }
            if (_original is Component)
                return _map[_original];
            return _copy;
        }

        static GameObject CopyHierarchy(GameObject _source, Transform _parent, Dictionary<Object, Object> _map)
        {
            GameObject _copy = new GameObject(_source.name, _source._activeSelf);
            _map[_source] = _copy;
            _map[_source.transform] = _copy.transform;
            _copy.transform.localPosition = _source.transform.localPosition;
            _copy.transform.localRotation = _source.transform.localRotation;
            _copy.transform.localScale = _source.transform.localScale;
            if (_parent != null)
                _copy.transform.SetParent(_parent, false);
            foreach (Component _component in _source._components)
            {
                if (_component is Transform)
                    continue;
                Component _new = _copy.AddComponent(_component.GetType());
                _map[_component] = _new;
            }
            foreach (Transform _child in _source.transform._children)
                CopyHierarchy(_child.gameObject, _copy.transform, _map);
            return _copy;
        }

        static void CopyFields(Object _source, Object _target, Dictionary<Object, Object> _map)
        {
            for (Type _type = _source.GetType(); _type != null && _type != typeof(MonoBehaviour) && _type != typeof(Behaviour) && _type != typeof(Component); _type = _type.BaseType)
            {
                foreach (FieldInfo _field in _type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (_field.IsInitOnly || _field.GetCustomAttribute<NonSerializedAttribute>() != null)
                        continue;
                    if (!_field.IsPublic && _field.GetCustomAttribute<SerializeField>() == null)
                        continue;
                    _field.SetValue(_target, Remap(_field.GetValue(_source), _map));
                }
            }
        }

        static object Remap(object _value, Dictionary<Object, Object> _map)
        {
            if (_value is Object _object)
            {
                Object _mapped;
                return _map.TryGetValue(_object, out _mapped) ? _mapped : _value;
            }
            if (_value is Array _array)
            {
                Array _copy = Array.CreateInstance(_array.GetType().GetElementType(), _array.Length);
                for (int i = 0; i < _array.Length; ++i)
                    _copy.SetValue(Remap(_array.GetValue(i), _map), i);
                return _copy;
            }
            if (_value is IList _list && _value.GetType().IsGenericType)
            {
                IList _copy = (IList)Activator.CreateInstance(_value.GetType());
                foreach (object _item in _list)
                    _copy.Add(Remap(_item, _map));
                return _copy;
            }
            return _value;
        }
    }
}
