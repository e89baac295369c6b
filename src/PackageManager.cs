using System.Collections.Generic;

/// <summary>
/// The festival packages that the user has completed, as the login reply lists them
/// ("complete_package_list": package types).
/// </summary>
public static class PackageManager
{
    private static List<int> _completePackageList = new List<int>();

    public static void SetCompletePackageList(JSONObject _json)
    {
        _completePackageList.Clear();
        JSONObject _list = _json.GetField("complete_package_list");
        for (int i = 0; _list != null && i < _list.Count; ++i)
        {
            _completePackageList.Add(int.Parse(_list[i].ToString().Trim('"')));
        }
    }

    public static bool IsComplete(FestivalPackageType _type)
    {
        return _completePackageList.Contains((int)_type);
    }
}
