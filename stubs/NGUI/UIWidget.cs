// Stand-in for NGUI's widgets: no drawing, only the state that scripts set and read, which the
// Launcher prints.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;
    public Color color = Color.white;
    public int depth = 0;

    /// <summary>The widget's alpha, its colour's.</summary>
    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}

public class UILabel : UIWidget
{
    [SerializeField] private string mText = string.Empty;
    public int fontSize = 20;

    public string text
    {
        get { return mText; }
        set { mText = value ?? string.Empty; }
    }

    /// <summary>
    /// Sizes the label to its text: lines of half the font size a character, one font size high.
    /// </summary>
    public void AssumeNaturalSize()
    {
        string[] _lines = mText.Split('\n');
        int _longest = 0;
        foreach (string _line in _lines)
            _longest = Mathf.Max(_longest, _line.Length);
        width = _longest * fontSize / 2;
        height = _lines.Length * fontSize;
    }

    /// <summary>The label's height follows its text: one font size a line.</summary>
    public void UpdateNGUIText()
    {
        height = (mText.Split('\n').Length) * fontSize;
    }

    public Color gradientTop = Color.white;
    public Color gradientBottom = Color.white;

    /// <summary>
    /// The size of the printed text: a line of fontSize per line, half a fontSize a character,
    /// wrapped at the label's width.
    /// </summary>
    public Vector2 printedSize
    {
        get
        {
            int _lines = 0;
            float _width = 0f;
            foreach (string _line in mText.Split('\n'))
            {
                float _lineWidth = _line.Length * fontSize * 0.5f;
                _lines += System.Math.Max(1, (int)System.Math.Ceiling(_lineWidth / width));
                _width = System.Math.Max(_width, System.Math.Min(_lineWidth, width));
            }
            return new Vector2(_width, _lines * fontSize);
        }
    }
}

public class UISprite : UIWidget
{
    public string spriteName;
    public Vector4 border;
    public UIAtlas atlas;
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
