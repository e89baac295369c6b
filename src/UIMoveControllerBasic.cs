/// <summary>
/// A target that the lobby's UI move controller selects on entry.
/// </summary>
public class UIMoveControllerBasic
{
    /// <summary>
    /// The target's kind (1 the campaign, 44 the spin-off) and its value there (a stage's index
    /// times ten plus its level).
    /// </summary>
    public int _targetType;
    public int _value;

    public UIMoveControllerBasic(int _targetType, int _value)
    {
        this._targetType = _targetType;
        this._value = _value;
    }
}
