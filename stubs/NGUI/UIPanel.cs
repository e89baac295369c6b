// Stand-in for NGUI's UIPanel: the clipped area that a scrolled list shows, of a fixed size.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public Vector2 viewSize = new Vector2(700f, 100f);

    public Vector2 GetViewSize()
    {
        return viewSize;
    }
}
