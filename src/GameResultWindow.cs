using UnityEngine;

/// <summary>
/// The battle result window (its own script is not in the first commit): it follows the result
/// steps that GameResultStepManager sends it, shows the result with its gold and experience, and
/// tells the manager as each of its parts is done; its lobby button shows at the last step.
/// </summary>
public class GameResultWindow : MonoBehaviour
{
	public GameObject _objectGameResultStepManager;
	public UILabel _labelResult;
	public string[] _resultText = new string[] { "Victory", "Defeat" };
	public UILabel _labelCurrency;
	public GameObject _objectLobbyButton;

	private int _resultStep = 0;

	void SetGameResultStep(int _step)
	{
		_resultStep = _step;
	}

	void SetResult(ResultData _resultData)
	{
		_labelResult.text = _resultText[_resultData.IsResultWin() ? 0 : 1];
		_labelCurrency.text = LocalTextData.GetCurrencyNameNoneBB((int)ElementType.ET_GOLD) + " +" + _resultData._gold + "  EXP +" + _resultData._exp;
		NextStep(GameResultStepManagerState.GRSM_RANDOMBOX_USE_E);
	}

	void OnResultWinProcess()
	{
		NextStep(GameResultStepManagerState.GRSM_LARGE_TALK_E);
	}

	void StartMainQuest()
	{
		NextStep(GameResultStepManagerState.GRSM_MAIN_QUEST_E);
	}

	void StartButtonActive()
	{
		_objectLobbyButton.SetActive(true);
		NextStep(GameResultStepManagerState.GRSM_RSULTWINDOW_BUTTON_E);
	}

	void NextStep(GameResultStepManagerState _state)
	{
		_objectGameResultStepManager.SendMessage("SetGameResultStep", _state);
	}
}
