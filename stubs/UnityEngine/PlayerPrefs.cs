// Stand-in for UnityEngine.PlayerPrefs: keys and values kept in a file under the persistent data
// path, written by Save and when the run ends (Engine.Quit).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> _values;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string _line in File.ReadAllLines(FilePath))
                        {
                            int _tab = _line.IndexOf('\t');
                            if (_tab > 0)
                                _values[Unescape(_line.Substring(0, _tab))] = Unescape(_line.Substring(_tab + 1));
                        }
                    }
                }
                return _values;
            }
        }

        /// <summary>Forgets what was not saved; the next read loads the file again.</summary>
        internal static void Unload()
        {
            _values = null;
        }

        public static int GetInt(string _key, int _defaultValue = 0)
        {
            string _value;
            int _result;
            return Values.TryGetValue(_key, out _value) && int.TryParse(_value, out _result) ? _result : _defaultValue;
        }

        public static void SetInt(string _key, int _value)
        {
            Values[_key] = _value.ToString();
        }

        public static string GetString(string _key, string _defaultValue = "")
        {
            string _value;
            return Values.TryGetValue(_key, out _value) ? _value : _defaultValue;
        }

        public static void SetString(string _key, string _value)
        {
            Values[_key] = _value;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            List<string> _lines = new List<string>();
            foreach (KeyValuePair<string, string> _pair in Values)
                _lines.Add(Escape(_pair.Key) + "\t" + Escape(_pair.Value));
            File.WriteAllLines(FilePath, _lines);
        }

        static string Escape(string _text)
        {
            return _text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
        }

        static string Unescape(string _text)
        {
            System.Text.StringBuilder _builder = new System.Text.StringBuilder();
            for (int i = 0; i < _text.Length; ++i)
            {
                if (_text[i] == '\\' && i + 1 < _text.Length)
                {
                    char _next = _text[++i];
                    _builder.Append(_next == 't' ? '\t' : _next == 'n' ? '\n' : _next);
                }
                else
                {
                    _builder.Append(_text[i]);
                }
            }
            return _builder.ToString();
        }
    }
}
