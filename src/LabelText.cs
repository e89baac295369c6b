using UnityEngine;

/// <summary>
/// A label whose text the screens set by message (SetText).
/// </summary>
public class LabelText : MonoBehaviour
{
    void SetText(string _text)
    {
        GetComponent<UILabel>().text = _text;
    }
}
