using UnityEngine;

/// <summary>
/// The device's back button: a press counts only once the time since the screen last became
/// usable has passed.
/// </summary>
public class BackButtonChecker : MonoBehaviour
{
    public static BackButtonChecker instance = null;

    private float _escapeTime = 0f;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }

    /// <summary>
    /// Starts the wait again from now.
    /// </summary>
    public void InitEscapeTime()
    {
        _escapeTime = Time.realtimeSinceStartup;
    }
}
