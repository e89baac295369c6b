/*
 * Checks the locally cached asset bundles against the server manifest at startup, downloads the
 * ones that are out of date, and then hands control to the patch scene object. Awake starts a
 * chain of coroutines that run in a fixed order. PatchCheck sorts bundles into cached and
 * to-download, BundleLoad loads the cached ones, and CheckDownLoadBundleSize sums the download
 * size. After the player confirms in the warning window, PatchXMLDownLoad fetches the rest.
 * _manifest, _patchDownLoadInfoList and _msgBoxType carry state between these steps, and the UI is
 * driven through SendMessage calls by method name, so the receiving methods must keep those names.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;
using System.Collections.Generic;
using UnityEngine.Networking;
using System.Linq;
using UnityEngine.Assertions;
using UnityEngine.Events;


public class AppPatchManager : MonoBehaviour
{
	private static AppPatchManager _instance = null;
	/// <summary>
	/// Looks up a GameObject named "AppPatchManager" on first use and caches its component. It
	/// returns null when no such object exists, and OnDestroy clears the cache so the next access
	/// searches again.
	/// </summary>
	public static AppPatchManager Instance
	{
		get
		{
			if (_instance == null)
			{
                GameObject _objectManager = GameObject.Find("AppPatchManager");
                if (_objectManager != null)
                {
                    _instance = _objectManager.GetComponent<AppPatchManager>();
				}
			}
			return _instance;
		}
    }

    public GameObject _objectApppatchScenes;
    public GameObject _objectMsgBox;
    public GameObject _objectDataWarning;

    /// <summary>
    /// Default bundle root; Awake replaces it with the locale's bundle URL before any request is
    /// made.
    /// </summary>
    private string _basicPath = "http://203.0.113.10:5315/AssetBundles/";

    private AssetBundleManifest     _manifest;
    /// <summary>
    /// Holds the bundles whose manifest hash is not in the cache. PatchCheck fills it, and each
    /// later step reads it to decide which bundles to skip, size or download.
    /// </summary>
    private List<PatchDownloadInfo> _patchDownLoadInfoList = new List<PatchDownloadInfo>();

    /// <summary>
    /// Decides what OnMsgOk does: APMT_PATCH starts the download, and any other value reloads the
    /// patch scene.
    /// </summary>
    private AppPatchMsgType _msgBoxType = AppPatchMsgType.APMT_NONE;

    /// <summary>
    /// Number of bundles to download and number finished so far; SetGauge divides them to get
    /// overall progress.
    /// </summary>
    private float _maxCount = 0;
    private float _currentCount = 0;
    private float _totalProgress = 0;
    /// <summary>
    /// Sum of the Content-Length of all pending bundles, held in megabytes once
    /// CheckDownLoadBundleSize has divided it.
    /// </summary>
    private float _totalContentLength = 0;

    /// <summary>
    /// Reused builders: one for the size label and one for the bundle hash report sent to the crash
    /// reporter.
    /// </summary>
    private System.Text.StringBuilder _sbContentLength = new System.Text.StringBuilder();
    private System.Text.StringBuilder _sbHashList = new System.Text.StringBuilder();

    void Awake()
    {
        _basicPath = AppLocaleData.GetBundleURL();
        // Keeps the screen on while a long download runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        SetConnectText(AppPatchTextData.GetLocalText(13));
        // Each step is started by name and starts the next one when it ends.
        StartCoroutine("PatchCheck");
    }

    void OnDestroy()
    {
        StopAllCoroutines();
        // Clears the cached instance so Instance searches again for the next scene's object.
        _instance = null;
    }

    IEnumerator PatchCheck()
    {
        // In numbers, entries unused for 604,800 seconds expire, and the cache may hold up to
        // 1,073,741,824 bytes.
        Caching.expirationDelay = 7 * 24 * 60 * 60;//7 Day
        Caching.maximumAvailableDiskSpace = 1024L * 1024L * 1024L;// 1G


        // Caching calls are only used once the cache reports ready, so this waits one frame at a
        // time.
        while (!Caching.ready)
        {
            yield return null;
        }
        AssetBundleManager.SetSourceAssetBundleURL(_basicPath);
        AssetBundleLoadManifestOperation _request = AssetBundleManager.Initialize();
        // A null request skips the whole check and goes straight to OnCompletePatch.
        if (_request != null)
        {
            yield return StartCoroutine(_request);
            _manifest = _request.GetAsset<AssetBundleManifest>();

            // Without a manifest nothing can be compared, so the failure type makes a later
            // OnMsgOk reload the patch scene.
            if (_manifest == null)
            {
                _msgBoxType = AppPatchMsgType.APMT_DOWNLOAD_FAILED;
                SetMessageBox(
                    new MessageBoxData(
                            AppPatchTextData.GetLocalText(0),
                            gameObject,
                            MsgBoxType.MSG_SHADOW_OK,
                            0.0f,
                            MsgCommandType.MCT_NONE
                            )
                        );
                yield break;
            }

            string[] _bundleListName = _manifest.GetAllAssetBundles();

            _sbHashList.Length = 0;

            string _basesDownLoadURL = AssetBundleManager.BaseDownloadingURL;
            {
                for (int i = 0; i < _bundleListName.Length; ++i)
                {
                    Hash128 _hash = _manifest.GetAssetBundleHash(_bundleListName[i]);
                    // Each report line is the bundle name padded to 15 characters, then its hash,
                    // then the action taken.
                    _sbHashList.Append(_bundleListName[i].PadRight(15)).Append(" : ").Append(_hash);

                    // The cache is keyed by full URL plus hash, so a bundle whose hash changed on
                    // the server counts as missing and is queued for download.
                    if (!Caching.IsVersionCached(_basesDownLoadURL + _bundleListName[i], _hash))
                    {
                        GameUtil.Log("AppPatchManager _xmlDataList Not Caching need DownLoad :" + _bundleListName[i]);
                        PatchDownloadInfo _info = new PatchDownloadInfo(_bundleListName[i]);
                        _patchDownLoadInfoList.Add(_info);
                        _sbHashList.Append("\t::: DownLoad ");
                    }
                    else
                    {
                        // MarkAsUsed refreshes the cached entry's last-used time so the expiration
                        // delay does not drop a bundle still in use.
                        if (!Caching.MarkAsUsed(_basesDownLoadURL + _bundleListName[i], _hash))
                        {
                            GameUtil.Log("MarkAsUsed Failed : " + _basesDownLoadURL+ _bundleListName[i]);
                            _sbHashList.Append("\t::: Marking Fail ");
                        }
                        else
                        {
                            _sbHashList.Append("\t::: Marking ");
                        }
                    }
                    _sbHashList.Append("\n");

                    // Yields once per bundle so a long manifest is spread over frames.
                    yield return null;
                }
            }

            if (CrashReporterManager.instance)
            {
                CrashReporterManager.instance.SetBundleHashList(_sbHashList.ToString());
            }
            // BundleLoad only runs once the download list is complete.
            StartCoroutine("BundleLoad");
        }
        else
        {
            OnCompletePatch();
        }
    }

    IEnumerator BundleLoad()
    {
        // true puts the scene in the no-patch layout, with the progress gauge hidden.
        SetAppPatchLoadMode(true);

        ThreadPriority _defaultThreadPriority = Application.backgroundLoadingPriority;
        // Lowers the background priority for asynchronous loads; it is restored after the loop.
        Application.backgroundLoadingPriority = ThreadPriority.Low;

        int i = 0;
        string[] _bundleList = _manifest.GetAllAssetBundles();
        for (i = 0; i < _bundleList.Length; ++i)
        {
            // Bundles queued for download are skipped here; PatchXMLDownLoad loads them later.
            PatchDownloadInfo _downLoadInfo = GetDownLoadInfo(_bundleList[i]);
            if (_downLoadInfo != null)//down load bundle not work
            {
                continue;
            }

            // Loads each cached bundle one at a time, using the bundle name as the asset name too,
            // and waits until it is done.
            AssetBundleLoadAssetOperation _operation = AssetBundleManager.LoadAssetAsync(_bundleList[i],
                                                                                         _bundleList[i],
                                                                                         false,
                                                                                         typeof(object));
            while (!_operation.IsDone())
            {
                yield return null;
            }
        }
        Application.backgroundLoadingPriority = _defaultThreadPriority;

        StartCoroutine("CheckDownLoadBundleSize");
    }

    IEnumerator CheckDownLoadBundleSize()
    {
        // With nothing to download, the patch finishes at once without the size warning.
        if (_patchDownLoadInfoList.Count == 0)
        {
            OnCompletePatch();
        }
        else
        {
            _totalContentLength = 0.0f;
            for (int i = 0, max = _patchDownLoadInfoList.Count; i < max; ++i)
            {
                PatchDownloadInfo _info = _patchDownLoadInfoList[i];

                // A HEAD request reads only the headers, so the size is known before any bundle
                // body is fetched.
                string url = AssetBundleManager.BaseDownloadingURL + _info._bundleName + "?" + _manifest.GetAssetBundleHash(_info._bundleName);
                UnityWebRequest _uReq = UnityWebRequest.Head(url);
                _uReq.redirectLimit = 2;

                yield return _uReq.SendWebRequest();
                // The first network error stops the whole size check. With FindObjectManager
                // present, a message box shows the error. Otherwise OnMsgOk runs at once, and
                // since _msgBoxType is still not APMT_PATCH here, it reloads the patch scene.
                if (_uReq.isNetworkError)
                {
                    if (FindObjectManager.instance)
                    {
                        _msgBoxType = AppPatchMsgType.APMT_DOWNLOAD_FAILED;
                        FindObjectManager.instance.SetMessageBox(
                            new MessageBoxData(
                                    "Patch Manager Request Error\n" + _uReq.error,
                                    gameObject,
                                    MsgBoxType.MSG_SHADOW_OK,
                                    0.0f,
                                    MsgCommandType.MCT_NONE
                                    )
                                );
                    }
                    else
                    {
                        OnMsgOk();
                    }
                    _uReq.Dispose();
                    yield break;
                }

                // A missing or empty header adds nothing to the total.
                string _value = _uReq.GetResponseHeader("Content-Length");//크기 값 읽기.
                if (!string.IsNullOrEmpty(_value))
                {
                    _totalContentLength += float.Parse( _value);
                }

                _uReq.Dispose();
            }
            // Converts bytes to megabytes: 1,500,000 plus 500,000 bytes gives 2.00.
            _totalContentLength /= 1000000f;
            // Shows the warning window; its OK button continues through OnMsgOk.
            OnDownLoadMsg();
        }
    }

    IEnumerator PatchXMLDownLoad()
    {
        _maxCount = _patchDownLoadInfoList.Count;
        _currentCount = 0;

        // false switches the scene to the download layout, with the gauge and the video.
        SetAppPatchLoadMode(false);

        GameUtil.Log("AppPatchManager StartPatch");
        // Start time in ticks for the duration logged at the end; 10,000,000 ticks make one
        // second.
        long _syncTick = System.DateTime.Now.Ticks;

        ThreadPriority _defaultThreadPriority = Application.backgroundLoadingPriority;
        Application.backgroundLoadingPriority = ThreadPriority.Low;

        int i = 0;
        int _totalOperationLoopCount = 0;

        string[] _bundleList = _manifest.GetAllAssetBundles();
        for (i = 0; i < _bundleList.Length; ++i)
        {
            PatchDownloadInfo _downLoadInfo = GetDownLoadInfo(_bundleList[i]);
            // Only bundles queued by PatchCheck are fetched, and they are fetched in manifest
            // order.
            if(_downLoadInfo == null)
            {
                continue;
            }
            SetGauge();

            // The count is the bundle's position in the manifest, not how many have been
            // downloaded. Tracking at positions 1, 10 and 20 therefore fires only when those
            // particular bundles need a download.
            int _bundleCount = i + 1;
            CheckTracking(_bundleCount);

            // Start and Finish bracket the load so GetTotalSec can report its duration.
            _downLoadInfo.Start();
            AssetBundleLoadAssetOperation _operation = AssetBundleManager.LoadAssetAsync(_bundleList[i],
                                                                                         _bundleList[i],
                                                                                         false,
                                                                                         typeof(object));
            // A null operation ends the patch as a failed download, with the load priority restored.
            if (_operation == null)
            {
                Debug.LogError("DwonLoadAndCache Operation Failed : " + _bundleList[i]);
                Application.backgroundLoadingPriority = _defaultThreadPriority;
                OnFailDownLoad();
                yield break;
            }

            while (!_operation.IsDone())
            {
                // Frames spent waiting are only counted for the log line after the loop.
                ++_totalOperationLoopCount;
                yield return null;
            }
            _downLoadInfo.Finish();
            ++_currentCount;

            SetGauge();
        }
        Application.backgroundLoadingPriority = _defaultThreadPriority;

        GameUtil.Log("AppPatchManager EndPatch Total Loop Count : " + _totalOperationLoopCount);

        // The manager's download error flag, checked once after the loop, decides between failure
        // and completion.
        if (AssetBundleManager.IsDownLoadError())
        {
            OnFailDownLoad();
        }
        else
        {
            GameUtil.Log("FinishDownLoad");
            OnCompletePatch();
        }
        // This log runs after OnCompletePatch or OnFailDownLoad has already been called.
        GameUtil.Log("AppPatch PatchXMLDownLoad Finish Time : " + ((System.DateTime.Now.Ticks - _syncTick) / 10000000f).ToString("N3"));
    }

    PatchDownloadInfo GetDownLoadInfo(string _name)
    {
        // Linear search by bundle name. It returns the first match, or null, which callers treat
        // as "not queued for download".
        for (int i = 0, max = _patchDownLoadInfoList.Count; i < max; ++i)
        {
            if (_patchDownLoadInfoList[i]._bundleName == _name)
            {
                return _patchDownLoadInfoList[i];
            }
        }
        return null;
    }

    void CheckDownLoadSec()
    {
        // Does nothing when no bundle was queued.
        if( _patchDownLoadInfoList.Count == 0)
        {
            return;
        }
        int _bundleCount = 0;
        float _totalDownLoadSec = 0.0f;
        // The loop counts every queued bundle, so the count equals the list size. It sends that
        // count and the summed seconds, formatted to two decimals.
        for( int i = 0,max = _patchDownLoadInfoList.Count; i < max; ++i)
        {
            ++_bundleCount;
            _totalDownLoadSec += _patchDownLoadInfoList[i].GetTotalSec();
        }
        if (_bundleCount > 0)
        {
            PlatformManager.SendBundleCountByELK(_bundleCount.ToString(), _totalDownLoadSec.ToString("N2"));
        }
    }

    void CheckTracking(int _count)
    {
        // Sends a fixed event for counts 1, 10 and 20; any other count sends nothing.
        if (_count == 1)//1时点Resource Download
            AppsflyerTrackingManager.OnTrackEvent("af_020_resource_dounload1");//af_020_resource_dounload1
        else if (_count == 10)//10时点Resource Download
            AppsflyerTrackingManager.OnTrackEvent("af_030_resource_dounload10");//af_030_resource_dounload10
        else if (_count == 20)//20时点Resource Download
            AppsflyerTrackingManager.OnTrackEvent("af_040_resource_dounload20");//af_040_resource_dounload20
    }

    //처음 업데이트시 적용 되어짐
    void OnCompletePatch()
    {
        // Reports download timing first; the scene object's OnCompletePatch then restarts the
        // music and loads the title scene.
        CheckDownLoadSec();
        if (_objectApppatchScenes != null)
        {
            _objectApppatchScenes.SendMessage("OnCompletePatch");
        }
    }
    //게임을 실행하여 현재 캐시시스템에 저장된 정보를 읽을때...처음에는 패치하고 적용되어짐
    void SetAppPatchLoadMode(bool _isNotPatch)
    {
        // Scene messages are skipped when the scene object is missing or inactive.
        if (_objectApppatchScenes != null && _objectApppatchScenes.activeInHierarchy)
        {
            _objectApppatchScenes.SendMessage("SetAppPatchMode", _isNotPatch);
        }
    }

    void SetBasicText(string _text)
    {
        if (_objectApppatchScenes != null && _objectApppatchScenes.activeInHierarchy)
        {
            _objectApppatchScenes.SendMessage("SetBasicText", _text);
        }
    }

    void SetDownLoadStateCount(string _text)
    {
        if (_objectApppatchScenes != null && _objectApppatchScenes.activeInHierarchy)
        {
            _objectApppatchScenes.SendMessage("SetDownLoadStateCount", _text);
        }
    }

    void SetConnectText(string _text)
    {
        if (_objectApppatchScenes != null && _objectApppatchScenes.activeInHierarchy)
        {
            _objectApppatchScenes.SendMessage("SetConnectText", _text);
        }
    }

    //한개의 번들파일을 다운 받을때 마다 호출 되어짐
    public void SetGauge(float _value = 0.0f)
    {
        // With no finished bundle and no partial fraction, progress is set to 0 directly. This
        // also avoids dividing by a _maxCount of 0 before any download starts.
        if (_currentCount == 0 && _value == 0)
        {
            _totalProgress = 0;
        }
        else
        {
            // Example: with 4 bundles, 1 done and 0.5 of the next loaded, progress is (1 + 0.5) /
            // 4 = 0.375.
            _totalProgress = (_currentCount + _value) / _maxCount;
        }

        if (_objectApppatchScenes != null)
        {
            // Builds "done / total" from the same template twice. The first Replace fills the
            // first "@" before the second copy is appended, so with a 20 MB total and 0.375
            // progress the text holds 7.50 and then 20.00.
            _sbContentLength.Length = 0;
            _sbContentLength.Append(AppPatchTextData.GetLocalText(132));
            _sbContentLength.Replace("@", (_totalContentLength *_totalProgress).ToString("N2"));
            _sbContentLength.Append(" / ");
            _sbContentLength.Append(AppPatchTextData.GetLocalText(132));
            _sbContentLength.Replace("@", _totalContentLength.ToString("N2"));
            SetDownLoadStateCount(_sbContentLength.ToString());
            // Sent after the size text, so the state label shows the size of this same step.
            if (_objectApppatchScenes.activeInHierarchy)
            {
                _objectApppatchScenes.SendMessage("SetGauge", _totalProgress);
            }
        }
    }

    void OnDownLoadMsg()
    {
        // Hides the spinner and sets APMT_PATCH so the warning window's OK starts
        // PatchXMLDownLoad.
        IsActiveLoadingCircle(false);
        _msgBoxType  = AppPatchMsgType.APMT_PATCH;
        _objectDataWarning.SetActive(true);
        _objectDataWarning.SendMessage("SetWarningWindow", _totalContentLength);
    }

    void OnFailDownLoad()
    {
        CheckDownLoadSec();
        // The failure type makes a later OnMsgOk reload the patch scene instead of downloading.
        _msgBoxType = AppPatchMsgType.APMT_DOWNLOAD_FAILED;
        SetMessageBox(
                new MessageBoxData(
                        AppPatchTextData.GetLocalText(17),
                        gameObject,
                        MsgBoxType.MSG_SHADOW_OK,
                        0.0f,
                        MsgCommandType.MCT_NONE
                        )
                    );
    }

    void SetMessageBox(MessageBoxData _data)
    {
        // Without a message box object, the message is not shown.
        if( _objectMsgBox == null)
        {
            return;
        }
        _objectMsgBox.SetActive(true);
        _objectMsgBox.SendMessage("SetMessageBox", _data);
    }

    void IsActiveLoadingCircle(bool _isActive)
    {
        if (_objectApppatchScenes != null && _objectApppatchScenes.activeInHierarchy)
        {
            _objectApppatchScenes.SendMessage("IsActiveLoadingCircle", _isActive);
        }
    }

    public void OnMsgOk()
    {
        // Hides the warning window before acting, whichever branch follows.
        if (_objectDataWarning.activeInHierarchy)
        {
            _objectDataWarning.SetActive(false);
        }

        if (_msgBoxType == AppPatchMsgType.APMT_PATCH)
        {
            StartCoroutine("PatchXMLDownLoad");
        }
        else
        {
            GameUtil.Log("AppPatchManager : Download Failed ");
            // Reloading the patch scene runs the whole check again from a fresh Awake.
            LoadingManager.LoadLevelDirect((int)ESceneIndex.APP_PATCH, string.Empty);
        }
    }
}
