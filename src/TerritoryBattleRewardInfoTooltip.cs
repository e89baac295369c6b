/*
 * Tooltip panel that registers with BackButtonManager while enabled and closes by deactivating
 * itself, which unregisters it.
 */
using UnityEngine;

public class TerritoryBattleRewardInfoTooltip : MonoBehaviour
{
	public GameObject	_objectStarRewardInfo;

	public TerritoryBattleRewardInfoTooltip()
	{
	}

	private void OnEnable()
	{
		BackButtonManager.OpenWindow(this.gameObject);		
	}

	private void OnDisable()
	{
		BackButtonManager.CloseWindow(this.gameObject);			
	}

	public void OnClickClose()
	{
		this.gameObject.SetActive(false);
	}

	void OnClose()
	{
		OnClickClose();
	}

	void SetInfo()	
	{
		// Sends inventory data by message name, so the target needs a SetBattleRewardInfo
		// receiver.
		_objectStarRewardInfo.SendMessage("SetBattleRewardInfo", BattlePlayManager.GetTerritoryInvenBasic());
	}

}
