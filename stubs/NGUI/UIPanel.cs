// Stand-in for NGUI's UIPanel: the alpha that its widgets are drawn with; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
}
