using System.Collections.Generic;

public static class MissionManager
{
    // Progress counted this session, by mission type and condition.
    private static Dictionary<KeyValuePair<MissionType, int>, int> _progressList = new Dictionary<KeyValuePair<MissionType, int>, int>();

    /// <summary>
    /// Adds _count to the progress of the missions of this type and condition (a daily goal's kind,
    /// or the level reached for a rating mission).
    /// </summary>
    public static void CompleteMission(MissionType _missionType, int _condition, int _count)
    {
        KeyValuePair<MissionType, int> _key = new KeyValuePair<MissionType, int>(_missionType, _condition);
        int _progress;
        _progressList.TryGetValue(_key, out _progress);
        _progressList[_key] = _progress + _count;
        GameUtil.Log("CompleteMission " + _missionType + " " + _condition + " : " + _progressList[_key]);
    }

    /// <summary>
    /// The same for the callers that name the mission type by its number.
    /// </summary>
    public static void CompleteMission(int _missionType, int _condition, int _count)
    {
        CompleteMission((MissionType)_missionType, _condition, _count);
    }
}
