/// <summary>
/// One step of a talk in battle: its step number, who speaks and what.
/// </summary>
public class BattleScriptBasic
{
	public int _step;
	public string _name = string.Empty;
	public string _talkText = string.Empty;
}
