/*
 * Bundles a color effect name, its three timings, a loop flag and a grid-color flag into one
 * object, so they travel as the single argument SendMessage accepts, as with the dodge tint.
 */
using UnityEngine;
public class ColorData{
	public string _charEffectColor;
	public float _charEffectColorSec;
	public float _charEffectColorInSec;
	public float _charEffectColorOutSec;
	public bool _loop;
	public bool _includeGridcolor;
    public ColorData(string _effectColor, float _effectColorSec,  float _effectColorInSec, float _effectColorOutSec, bool _isLoop, bool _gridcolor)
    {
		_charEffectColor = _effectColor;
		_charEffectColorSec = _effectColorSec;
		_charEffectColorInSec = _effectColorInSec;
		_charEffectColorOutSec = _effectColorOutSec;
		_loop = _isLoop;
		_includeGridcolor = _gridcolor;
    }
}
