/// <summary>
/// The skill that the range tooltip shows, and where on the screen it shows (an index of the
/// tooltip's positions).
/// </summary>
public class SkillRangeTooltipData
{
    private SkillBasic _skillBasic;
    private int _positionType;

    public SkillRangeTooltipData(SkillBasic _skillBasic, int _positionType)
    {
        this._skillBasic = _skillBasic;
        this._positionType = _positionType;
    }

    public SkillBasic GetSkillBasic()
    {
        return _skillBasic;
    }

    public int GetPositionType()
    {
        return _positionType;
    }
}
