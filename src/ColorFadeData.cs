using UnityEngine;

/// <summary>
/// A colour fade in one object, as SendMessage passes one argument: from a colour, after a delay,
/// to a colour over the seconds given.
/// </summary>
public class ColorFadeData
{
    public Color _startColor;
    public float _delay;
    public Color _endColor;
    public float _time;

    public ColorFadeData(Color _startColor, float _delay, Color _endColor, float _time)
    {
        this._startColor = _startColor;
        this._delay = _delay;
        this._endColor = _endColor;
        this._time = _time;
    }
}
