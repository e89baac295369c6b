/// <summary>
/// A buff of the buff table: its kind (1 a buff, 2 a debuff), its small icon ("none" for no
/// icon), the turns it lasts, its magic value, whether it holds the idle pose still, and its
/// tooltip texts.
/// </summary>
public class BuffBasic
{
	public int _code;
	public int _type;
	public string _buffSmallIcon = string.Empty;
	public int _turnCount;
	public int _magicValue;
	public int _boneAnimPause;
	public int _toolTipCode1;
	public int _toolTipCode2;
	public int _toolTipCode3;
	public int _toolTipCode4;
}
