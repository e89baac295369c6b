// Stand-in for NGUI's button: the widget that it tints and the sprite of its normal state.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public GameObject tweenTarget;
    public string normalSprite = string.Empty;
}
