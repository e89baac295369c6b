using UnityEngine;

/// <summary>
/// The result window's received goods (its own script is not in the first commit): at the reward
/// step it hands a won battle's goods to the list beside it (AllReciveResult), then tells
/// GameResultStepManager that the step is done; a lost battle, or one that gave no goods, has no
/// list. The list's OK closes it.
/// </summary>
public class GameResultReward : MonoBehaviour
{
	public GameObject _objectGameResultStepManager;

	void SetRewardIconList()
	{
		ResultData _resultData = BattlePlayManager.ResultData;
		_objectGameResultStepManager.SendMessage("SetGameResultStep", GameResultStepManagerState.GRSM_RESULT_ICON_E);
		if (_resultData.IsResultWin() == true && _resultData._goodsList.Count > 0)
		{
			gameObject.SendMessage("SetAllReciveResult", _resultData._goodsList);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	void OnClose()
	{
		gameObject.SetActive(false);
	}
}
