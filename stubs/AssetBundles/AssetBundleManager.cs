// Stand-in for the asset-bundle loader that the patch uses: the manifest bundle and every bundle are
// fetched with the engine's bundle download, which keeps them in the cache by hash.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace AssetBundles
{
    /// <summary>An operation that a coroutine can yield; it runs until IsDone.</summary>
    public abstract class AssetBundleLoadOperation : IEnumerator
    {
        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return !IsDone();
        }

        public void Reset()
        {
        }

        public abstract bool IsDone();
    }

    public class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
    {
        private readonly UnityWebRequest _request;
        private readonly string _assetName;
        private readonly Type _type;
        private readonly bool _keepLoaded;
        private bool _finished;
        private UnityEngine.Object _asset;

        internal AssetBundleLoadAssetOperation(string _url, Hash128 _hash, string _assetName, Type _type, bool _keepLoaded)
        {
            this._assetName = _assetName;
            this._type = _type;
            this._keepLoaded = _keepLoaded;
            _request = UnityWebRequestAssetBundle.GetAssetBundle(_url, _hash, 0);
            _request.SendWebRequest();
        }

        public override bool IsDone()
        {
            if (!_finished && _request.isDone)
            {
                _finished = true;
                AssetBundle _bundle = DownloadHandlerAssetBundle.GetContent(_request);
                if (_request.isNetworkError || _request.isHttpError || _bundle == null)
                {
                    AssetBundleManager.OnError(_request.url + " : " + _request.error);
                }
                else
                {
                    _asset = _bundle.LoadAsset(_assetName, _type);
                    if (!_keepLoaded)
                        _bundle.Unload(false);
                }
                OnFinished();
            }
            return _finished;
        }

        protected virtual void OnFinished()
        {
        }

        public T GetAsset<T>() where T : UnityEngine.Object
        {
            return _asset as T;
        }
    }

    public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperation
    {
        internal AssetBundleLoadManifestOperation(string _url)
            : base(_url, default(Hash128), "AssetBundleManifest", typeof(AssetBundleManifest), false)
        {
        }

        protected override void OnFinished()
        {
            AssetBundleManager.Manifest = GetAsset<AssetBundleManifest>();
        }
    }

    public static class AssetBundleManager
    {
        /// <summary>The folder of the bundles built for the device, and the name of its manifest bundle.</summary>
        public const string PlatformName = "Android";

        private static bool _downloadError;

        public static string BaseDownloadingURL { get; set; }

        internal static AssetBundleManifest Manifest { get; set; }

        public static void SetSourceAssetBundleURL(string _absolutePath)
        {
            if (!_absolutePath.EndsWith("/"))
                _absolutePath += "/";
            BaseDownloadingURL = _absolutePath + PlatformName + "/";
        }

        /// <summary>Starts loading the manifest bundle, which names every bundle and its hash.</summary>
        public static AssetBundleLoadManifestOperation Initialize()
        {
            Manifest = null;
            _downloadError = false;
            return new AssetBundleLoadManifestOperation(BaseDownloadingURL + PlatformName);
        }

        /// <summary>Loads a bundle by its manifest hash, from the cache or into it, then the named asset.</summary>
        public static AssetBundleLoadAssetOperation LoadAssetAsync(string _assetBundleName, string _assetName, bool _keepLoaded, Type _type)
        {
            if (Manifest == null)
            {
                Debug.LogError("Please initialize AssetBundleManifest by calling AssetBundleManager.Initialize()");
                return null;
            }
            return new AssetBundleLoadAssetOperation(BaseDownloadingURL + _assetBundleName, Manifest.GetAssetBundleHash(_assetBundleName), _assetName, _type, _keepLoaded);
        }

        public static bool IsDownLoadError()
        {
            return _downloadError;
        }

        internal static void OnError(string _error)
        {
            _downloadError = true;
            Debug.LogError("AssetBundle download failed : " + _error);
        }
    }
}
