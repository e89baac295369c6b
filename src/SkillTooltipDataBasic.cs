/// <summary>
/// A tooltip text of a skill or buff, by code; Init makes its shown text from the table's text,
/// with its line breaks.
/// </summary>
public class SkillTooltipDataBasic
{
	public int _code;
	public string _text = string.Empty;
	public string _showText = string.Empty;

	public void Init()
	{
		_showText = _text.Replace("\\n", "\n");
	}
}
