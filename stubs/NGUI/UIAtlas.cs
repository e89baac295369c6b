// Stand-in for NGUI's atlas: the names of the sprites that it holds; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public List<string> spriteNames = new List<string>();
}
