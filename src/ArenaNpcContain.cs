using UnityEngine;

/// <summary>
/// The arena guide and what it says.
/// </summary>
public class ArenaNpcContain : MonoBehaviour
{
    public UILabel _labelHelpText;

    void SetHelpText(string _text)
    {
        _labelHelpText.text = _text;
    }
}
