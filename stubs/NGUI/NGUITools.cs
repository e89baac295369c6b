// Stand-in for NGUI's NGUITools: the helpers that scripts call.
using UnityEngine;

public static class NGUITools
{
    /// <summary>Turns the object on or off.</summary>
    public static void SetActive(GameObject _object, bool _state)
    {
        if (_object != null)
            _object.SetActive(_state);
    }

    /// <summary>The camera that draws the layer; layers are not simulated, so the scene's first camera.</summary>
    public static Camera FindCameraForLayer(int _layer)
    {
        return Object.FindObjectOfType<Camera>();
    }
}
