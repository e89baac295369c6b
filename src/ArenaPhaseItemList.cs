using UnityEngine;

/// <summary>
/// The season's current phase and whether its matches are open.
/// </summary>
public class ArenaPhaseItemList : MonoBehaviour
{
    public UILabel _labelPhase;

    void Initialize()
    {
        _labelPhase.text = LocalTextData.GetLocalText(ArenaManager.IsPhaseOpen() ? 8809 : 8810).Replace("@", ArenaManager.GetPhase().ToString());
    }
}
