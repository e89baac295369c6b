/// <summary>
/// One line of a battle script (the small talk shown over the battle): its step, who speaks and
/// what.
/// </summary>
public class BattleScriptBasic
{
    public int _step;
    public string _name;
    public string _scriptText;
}
