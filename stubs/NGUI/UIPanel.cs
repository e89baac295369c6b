// Stand-in for NGUI's UIPanel: the clipped area of a list (its offset, region and fixed view size)
// and the alpha that its widgets are drawn with; it draws nothing.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
    public Vector2 clipOffset;
    public Vector4 baseClipRegion;
    public Vector2 viewSize = new Vector2(700f, 100f);

    public Vector2 GetViewSize()
    {
        return viewSize;
    }
}
