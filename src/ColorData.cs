using UnityEngine;
/// <summary>
/// Carries the colour effect settings in a single object, because SendMessage passes only one
/// argument.
/// </summary>
public class ColorData{
	public string _charEffectColor;
	public float _charEffectColorSec;
	public float _charEffectColorInSec;
	public float _charEffectColorOutSec;
	public bool _loop;
	public bool _includeGridcolor;
    public ColorData(string _cec, float _cecs,  float _cecis, float _cecos, bool _l, bool _gridcolor)
    {
		_charEffectColor = _cec;
		_charEffectColorSec = _cecs;
		_charEffectColorInSec = _cecis;
		_charEffectColorOutSec = _cecos;
		_loop = _l;
		_includeGridcolor = _gridcolor;
    }
}
