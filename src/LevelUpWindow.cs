using UnityEngine;

/// <summary>
/// The level-up window. A level-up from a mission reward opens it at once; one from a battle waits
/// for the result steps to open it.
/// </summary>
public class LevelUpWindow : MonoBehaviour
{
    private static LevelUpWindow _instance = null;

    /// <summary>
    /// What the window shows when the result steps open it: the level before and the level now.
    /// The window object stays on (it holds the instance); this view opens and closes.
    /// </summary>
    public GameObject _objectView;
    public UILabel _labelLevel;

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
            StartLevelUpEventProcess();
        }
    }

    /// <summary>
    /// True when a level-up waits to be shown.
    /// </summary>
    public bool IsLevelUp()
    {
        return _startLevel >= 0;
    }

    public void StartLevelUpEventProcess()
    {
        _objectView.SetActive(true);
        _labelLevel.text = "Lv " + (_startLevel) + " > Lv " + UserDataManager.UserData.GetLevel();
    }

    public bool IsWindowLive()
    {
        return _objectView.activeSelf;
    }

    /// <summary>
    /// Closes the view; a level-up that the view has not shown yet stays waiting.
    /// </summary>
    void OnClose()
    {
        if (_objectView.activeSelf)
        {
            _startLevel = -1;
        }
        _objectView.SetActive(false);
    }
}
