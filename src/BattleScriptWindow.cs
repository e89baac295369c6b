using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle script window (its own script is not in the first commit): it shows a battle
/// script's lines one by one over the battle's background map and closes after the last.
/// </summary>
public class BattleScriptWindow : MonoBehaviour
{
    public UILabel _labelName;
    public UILabel _labelText;
    public UISprite _spriteBackground;

    private List<BattleScriptBasic> _scriptList = new List<BattleScriptBasic>();
    private int _scriptIndex = 0;

    void SetUpBattleScript(List<BattleScriptBasic> _list)
    {
        _scriptList = _list;
        _scriptIndex = 0;
        ShowScript();
    }

    void SetBackGroundMapPath(string _path)
    {
        _spriteBackground.spriteName = _path;
    }

    void ShowScript()
    {
        if (_scriptIndex >= _scriptList.Count)
        {
            gameObject.SetActive(false);
            return;
        }
        _labelName.text = _scriptList[_scriptIndex]._name;
        _labelText.text = _scriptList[_scriptIndex]._scriptText;
    }

    void OnClickNext()
    {
        ++_scriptIndex;
        ShowScript();
    }
}
