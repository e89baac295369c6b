/*
 * Shows a player's received cheer count, with the active icon and cheer colors when
 * ArenaTournamentManager holds cheer info for that player's owner index. On click it forwards the
 * player last stored by SetButton to the info item as OnClickCheer, but only when
 * IsCheerPossible(true) allows it.
 */
using UnityEngine;

public class ArenaTournamentMatchInfoFavoriteButton : MonoBehaviour
{
	public GameObject _objectInfoItem;
	public GameObject _objectCheerCount;
	public GameObject _objectCheerActiveIcon;

	public Color _colorCheerTop;
	public Color _colorCheerBottom;
	public Color _colorNotCheerTop;
	public Color _colorNotCheerBottom;

	private ArenaTournamentPlayerInfo _playerInfo;

	public void OnClickCheer()
	{
		if(ArenaTournamentManager.IsCheerPossible(true))
		{
			if(_objectInfoItem != null)
			{
				_objectInfoItem.SendMessage("OnClickCheer", this._playerInfo);
			}
		}
	}

	void SetButton(ArenaTournamentPlayerInfo _playerInfo)
	{
		this._playerInfo = _playerInfo;

		_objectCheerCount.SendMessage("SetText", _playerInfo.ReceiveCheerCount.ToString());

		// The lookup is by owner index alone, not by group.
		if(ArenaTournamentManager.GetCheerInfoByOwnerIndex(_playerInfo.OwnerIndex) != null)
		{
			_objectCheerActiveIcon.SetActive(true);
			_objectCheerCount.SendMessage("SetTextTopGradation", _colorCheerTop);
			_objectCheerCount.SendMessage("SetTextBottomGradation", _colorCheerBottom);
		}
		else
		{
			_objectCheerActiveIcon.SetActive(false);
			_objectCheerCount.SendMessage("SetTextTopGradation", _colorNotCheerTop);
			_objectCheerCount.SendMessage("SetTextBottomGradation", _colorNotCheerBottom);
		}
	}
}
