// Stand-in for the engine's asset bundles: Hash128, Caching (a cache folder keyed by URL and hash),
// AssetBundle, AssetBundleManifest, and the bundle download of UnityWebRequestAssetBundle. A bundle
// here is a plain file; the manifest bundle lists one "name hash" line per bundle.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Networking;

namespace UnityEngine
{
    public struct Hash128
    {
        private readonly string _value;

        private Hash128(string _value)
        {
            this._value = _value;
        }

        public bool isValid
        {
            get { return !string.IsNullOrEmpty(_value) && _value.Trim('0').Length > 0; }
        }

        public static Hash128 Parse(string _hashString)
        {
            return new Hash128((_hashString ?? string.Empty).Trim().ToLowerInvariant().PadLeft(32, '0'));
        }

        public override string ToString()
        {
            return _value ?? new string('0', 32);
        }
    }

    public static class Caching
    {
        public static int expirationDelay = 150 * 24 * 60 * 60;
        public static long maximumAvailableDiskSpace = long.MaxValue;

        public static bool ready
        {
            get
            {
                Directory.CreateDirectory(Folder);
                return true;
            }
        }

        static string Folder
        {
            get { return Path.Combine(Application.persistentDataPath, "Caching"); }
        }

        internal static string EntryPath(string _url, Hash128 _hash)
        {
            int _query = _url.IndexOf('?');
            if (_query >= 0)
                _url = _url.Substring(0, _query);
            char[] _key = _url.ToCharArray();
            for (int i = 0; i < _key.Length; ++i)
            {
                if (!char.IsLetterOrDigit(_key[i]) && _key[i] != '.' && _key[i] != '-')
                    _key[i] = '_';
            }
            return Path.Combine(Folder, new string(_key), _hash.ToString());
        }

        public static bool IsVersionCached(string _url, Hash128 _hash)
        {
            return File.Exists(EntryPath(_url, _hash));
        }

        /// <summary>Refreshes the entry's last use, which the expiry counts from.</summary>
        public static bool MarkAsUsed(string _url, Hash128 _hash)
        {
            string _path = EntryPath(_url, _hash);
            if (!File.Exists(_path))
                return false;
            File.SetLastWriteTimeUtc(_path, DateTime.UtcNow);
            return true;
        }

        /// <summary>Stores a downloaded bundle, then drops entries past the expiry or the space limit.</summary>
        internal static void Store(string _url, Hash128 _hash, byte[] _data)
        {
            string _path = EntryPath(_url, _hash);
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllBytes(_path, _data);

            List<FileInfo> _entries = new List<FileInfo>(new DirectoryInfo(Folder).GetFiles("*", SearchOption.AllDirectories));
            _entries.Sort((a, b) => b.LastWriteTimeUtc.CompareTo(a.LastWriteTimeUtc));
            long _total = 0;
            foreach (FileInfo _entry in _entries)
            {
                _total += _entry.Length;
                if (_entry.FullName != Path.GetFullPath(_path) &&
                    (_total > maximumAvailableDiskSpace || (DateTime.UtcNow - _entry.LastWriteTimeUtc).TotalSeconds > expirationDelay))
                {
                    _entry.Delete();
                    _total -= _entry.Length;
                }
            }
        }
    }

    public class AssetBundleManifest : Object
    {
        private readonly List<string> _names = new List<string>();
        private readonly Dictionary<string, Hash128> _hashes = new Dictionary<string, Hash128>();

        internal AssetBundleManifest(string _text)
        {
            foreach (string _line in _text.Split('\n'))
            {
                string[] _parts = _line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (_parts.Length < 2)
                    continue;
                _names.Add(_parts[0]);
                _hashes[_parts[0]] = Hash128.Parse(_parts[1]);
            }
            name = "AssetBundleManifest";
        }

        public string[] GetAllAssetBundles()
        {
            return _names.ToArray();
        }

        public Hash128 GetAssetBundleHash(string _assetBundleName)
        {
            Hash128 _hash;
            return _hashes.TryGetValue(_assetBundleName, out _hash) ? _hash : default(Hash128);
        }
    }

    public class AssetBundle : Object
    {
        private readonly byte[] _data;

        internal AssetBundle(string _name, byte[] _data)
        {
            name = _name;
            this._data = _data;
        }

        /// <summary>
        /// The manifest bundle gives its AssetBundleManifest; any other bundle holds one text asset.
        /// </summary>
        public T LoadAsset<T>(string _name) where T : Object
        {
            return LoadAsset(_name, typeof(T)) as T;
        }

        /// <summary>
        /// Any name gives an asset here, the whole bundle file as text; Unity gives null for a name
        /// the bundle does not hold.
        /// </summary>
        public Object LoadAsset(string _name, Type _type)
        {
            string _text = System.Text.Encoding.UTF8.GetString(_data);
            Object _asset;
            if (_type == typeof(AssetBundleManifest) || _name == "AssetBundleManifest")
                _asset = new AssetBundleManifest(_text);
            else
                _asset = new TextAsset(_data) { name = _name };
            return _type.IsInstanceOfType(_asset) ? _asset : null;
        }

        public void Unload(bool _unloadAllLoadedObjects)
        {
            // The argument is ignored, so assets already loaded stay usable; Unity's Unload(true)
            // also destroys them.
            _destroyed = true;
        }
    }
}

namespace UnityEngine.Networking
{
    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        private readonly string _url;
        private readonly Hash128 _hash;
        private readonly bool _cached;
        private AssetBundle _assetBundle;

        /// <summary>
        /// The crc is ignored here; Unity fails the request when a nonzero crc does not match the
        /// download.
        /// </summary>
        public DownloadHandlerAssetBundle(string _url, Hash128 _hash, uint _crc)
        {
            this._url = _url;
            this._hash = _hash;
            _cached = _hash.isValid;
        }

        internal override bool CompleteLocally()
        {
            if (!_cached || !Caching.IsVersionCached(_url, _hash))
                return false;
            Complete(File.ReadAllBytes(Caching.EntryPath(_url, _hash)));
            return true;
        }

        internal override void Complete(byte[] _body)
        {
            if (_cached)
                Caching.Store(_url, _hash, _body);
            _assetBundle = new AssetBundle(Path.GetFileName(new Uri(_url).AbsolutePath), _body);
        }

        public static AssetBundle GetContent(UnityWebRequest _request)
        {
            DownloadHandlerAssetBundle _handler = _request.downloadHandler as DownloadHandlerAssetBundle;
            // A request with a handler of another type gives null here, where Unity throws.
            return _handler == null ? null : _handler._assetBundle;
        }
    }

    public static class UnityWebRequestAssetBundle
    {
        /// <summary>With a valid hash the bundle comes from the cache, or is downloaded into it.</summary>
        public static UnityWebRequest GetAssetBundle(string _uri, Hash128 _hash, uint _crc)
        {
            UnityWebRequest _request = new UnityWebRequest(_uri, UnityWebRequest.kHttpVerbGET);
            _request.downloadHandler = new DownloadHandlerAssetBundle(_uri, _hash, _crc);
            return _request;
        }
    }
}
