/// <summary>
/// How a character (in one costume) looks: its icon, card and illustration names.
/// </summary>
public class CharDesignBasic
{
    public int _costumeCode;
    public string _uiIconImageName;
    public string _uiCardImageName;
    public string _npcPrefeb;

    // How the character shows in battle: the bone prefab with its idle and cast clips, the idle
    // effect and the additive image, each with the red side's own where the table gives one; the
    // dodge, escape and die clips; whether a hit, a move or an action changes the bone.
    public string _idleBone = "none";
    public string _idleBoneRed = string.Empty;
    public string _idleBoneAnimIdle = "none";
    public string _idleBoneAnimIdleRed = string.Empty;
    public string _idleBoneAnimCast = "none";
    public string _idleBoneAnimCastRed = string.Empty;
    public string _idleEffect = "none";
    public string _idleEffectRed = string.Empty;
    public string _imageAdditiveName = "none";
    public string _imageAdditiveNameRed = string.Empty;
    public string _dodgeAnim = "none";
    public string _escapeAnim = "none";
    public string _dieAnim = "none";
    public string _dodgeEffect = "none";
    public string _dodgeEffectColor = string.Empty;
    public float _dodgeEffectColorSec;
    public float _dodgeEffectColorInSec;
    public float _dodgeEffectColorOutSec;
    public int _isTargetAction;
    public int _idleBoneMoveHide;
    public int _idleBoneActionHide;

    static string ByTeam(TeamType _team, string _blue, string _red)
    {
        return _team == TeamType.TEAM_RED && !string.IsNullOrEmpty(_red) ? _red : _blue;
    }

    public string GetIdleBoneByTeam(TeamType _team)
    {
        return ByTeam(_team, _idleBone, _idleBoneRed);
    }

    public string GetIdleBoneAnimIdleByTeam(TeamType _team)
    {
        return ByTeam(_team, _idleBoneAnimIdle, _idleBoneAnimIdleRed);
    }

    public string GetIdleBoneAnimCastByTeam(TeamType _team)
    {
        return ByTeam(_team, _idleBoneAnimCast, _idleBoneAnimCastRed);
    }

    public string GetIdleEffectByTeam(TeamType _team)
    {
        return ByTeam(_team, _idleEffect, _idleEffectRed);
    }

    public string GetImageAdditiveNameByTeam(TeamType _team)
    {
        return ByTeam(_team, _imageAdditiveName, _imageAdditiveNameRed);
    }
}
