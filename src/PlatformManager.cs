/// <summary>
/// The program's side of the platform SDK.
/// </summary>
public static class PlatformManager
{
    /// <summary>
    /// Stand-in for the statistics that go to the ELK log server: written to the log.
    /// </summary>
    public static void SendBundleCountByELK(string _bundleCount, string _totalSec)
    {
        GameUtil.Log("ELK BundleCount : " + _bundleCount + " DownLoadSec : " + _totalSec);
    }
}
