using System.Collections.Generic;

/// <summary>
/// The main quest's missions that were newly added and wait to be shown; nothing in this build
/// adds one yet.
/// </summary>
public class MainQuestHelper
{
    public static MainQuestHelper instance = new MainQuestHelper();

    private List<MissionType> _newInsertMissionList = new List<MissionType>();

    /// <summary>
    /// The first new mission waiting, or null when none waits.
    /// </summary>
    public MissionType? GetNewInsertMission()
    {
        if (_newInsertMissionList.Count == 0)
        {
            return null;
        }
        return _newInsertMissionList[0];
    }

    /// <summary>
    /// Shows the waiting missions, which leaves none waiting.
    /// </summary>
    public void WaitActiveQuestProcess()
    {
        for (int i = 0; i < _newInsertMissionList.Count; ++i)
        {
            GameUtil.Log("MainQuestHelper new mission : " + _newInsertMissionList[i]);
        }
        _newInsertMissionList.Clear();
    }
}
