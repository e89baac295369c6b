// Stand-in for NGUI's widgets: no drawing, only the state that scripts set and read, which the
// Launcher prints.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    [SerializeField] private string mText = string.Empty;

    public string text
    {
        get { return mText; }
        set { mText = value ?? string.Empty; }
    }

    public int fontSize = 20;

    /// <summary>The label's height follows its text: one font size a line.</summary>
    public void UpdateNGUIText()
    {
        height = (mText.Split('\n').Length) * fontSize;
    }
}

public class UISprite : UIWidget
{
    public string spriteName;
}

/// <summary>A button that turns its target on or off when clicked.</summary>
public class UIButtonActivate : MonoBehaviour
{
    public GameObject target;
    public bool state = true;

    void OnClick()
    {
        if (target != null)
            target.SetActive(state);
    }
}
