using UnityEngine;

/// <summary>
/// The level-up window. A level-up from a mission reward opens it at once; one from a battle waits
/// for the result steps to open it.
/// </summary>
public class LevelUpWindow : MonoBehaviour
{
    private static LevelUpWindow _instance = null;

    // The level before the first of a chain of level-ups; -1 when none is waiting to show.
    private short _startLevel = -1;

    public static LevelUpWindow Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
    }

    void OnDestroy()
    {
        if (_instance == this)
            _instance = null;
    }

    public void StartLevelUp(short _level, bool _isMissionReward)
    {
        // Each step of a chain calls here; the first step's level is kept.
        if (_startLevel < 0)
        {
            _startLevel = _level;
        }

        if (_isMissionReward)
        {
            gameObject.SetActive(true);
        }
    }
}
