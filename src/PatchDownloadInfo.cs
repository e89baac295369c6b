using System;

/// <summary>
/// One bundle that the patch has to download, with the time its download took.
/// </summary>
public class PatchDownloadInfo
{
    public string _bundleName;

    private DateTime _startTime;
    private float _totalSec = 0.0f;

    public PatchDownloadInfo(string _name)
    {
        _bundleName = _name;
    }

    public void Start()
    {
        _startTime = DateTime.Now;
    }

    public void Finish()
    {
        _totalSec += (float)(DateTime.Now - _startTime).TotalSeconds;
    }

    public float GetTotalSec()
    {
        return _totalSec;
    }
}
