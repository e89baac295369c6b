// Stand-in for 2D Toolkit's sprite collection: the names of the sprites that it holds.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
    public List<string> spriteNames = new List<string>();
}
