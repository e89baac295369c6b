using UnityEngine;

/// <summary>
/// Stand-in for the crash-report service: it keeps what a crash report would carry and writes it to
/// the log instead of sending it.
/// </summary>
public class CrashReporterManager : MonoBehaviour
{
    public static CrashReporterManager instance = null;

    private string _bundleHashList = string.Empty;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }

    public void SetBundleHashList(string _hashList)
    {
        _bundleHashList = _hashList;
        GameUtil.Log("CrashReporter BundleHashList\n" + _bundleHashList);
    }
}
