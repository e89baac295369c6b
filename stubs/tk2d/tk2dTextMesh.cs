// Stand-in for 2D Toolkit's text mesh: no drawing, only its text, which the Launcher prints.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = string.Empty;
}
