using UnityEngine;

/// <summary>
/// The arena ranking button, with its mark while the phase ranking is new.
/// </summary>
public class ArenaRankingButton : MonoBehaviour
{
    public GameObject _objectNewIcon;

    void SetIcon(bool _isNew)
    {
        _objectNewIcon.SetActive(_isNew);
    }
}
