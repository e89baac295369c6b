using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The talk window of the battle scene: it plays the steps it is given one by one and closes after
/// the last. (Its own script is not in the first commit; the result steps wait while it is open.)
/// </summary>
public class BattleScriptWindow : MonoBehaviour
{
	public UILabel _labelName;
	public UILabel _labelText;

	private List<BattleScriptBasic> _scriptList = new List<BattleScriptBasic>();
	private int _scriptIndex = 0;

	void SetUpBattleScript(List<BattleScriptBasic> _list)
	{
		_scriptList = _list;
		_scriptIndex = 0;
		ShowScript();
	}

	void ShowScript()
	{
		if (_scriptIndex >= _scriptList.Count)
		{
			gameObject.SetActive(false);
			return;
		}
		_labelName.text = _scriptList[_scriptIndex]._name;
		_labelText.text = _scriptList[_scriptIndex]._talkText;
	}

	void OnClickNext()
	{
		++_scriptIndex;
		ShowScript();
	}
}
