// Stand-in for NGUI's UIPanel: the clipped area of a list and the alpha of what it holds; it draws
// nothing.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
    public Vector2 clipOffset;
    public Vector4 baseClipRegion;
}
