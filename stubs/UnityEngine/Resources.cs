// Stand-in for UnityEngine.Resources and TextAsset: assets that the host registers, and text assets
// read from the program's data folder.
using System;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] _bytes;

        public TextAsset(string _text)
        {
            _bytes = System.Text.Encoding.UTF8.GetBytes(_text);
        }

        internal TextAsset(byte[] _bytes)
        {
            this._bytes = _bytes;
        }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(_bytes); }
        }
    }

    public static class Resources
    {
        static readonly string[] _textExtensions = { ".txt", ".xml", ".json", ".bytes" };

        public static T Load<T>(string _path) where T : Object
        {
            return Load(_path, typeof(T)) as T;
        }

        public static Object Load(string _path)
        {
            return Load(_path, typeof(Object));
        }

        public static Object Load(string _path, Type _type)
        {
            Object _asset = Engine.FindResource(_path);
            if (_asset == null && _type.IsAssignableFrom(typeof(TextAsset)))
            {
                foreach (string _extension in _textExtensions)
                {
                    string _file = Path.Combine(Engine.DataPath, _path + _extension);
                    if (File.Exists(_file))
                    {
                        _asset = new TextAsset(File.ReadAllBytes(_file));
                        _asset.name = Path.GetFileName(_path);
                        break;
                    }
                }
            }
            return _asset != null && _type.IsInstanceOfType(_asset) ? _asset : null;
        }
    }
}
