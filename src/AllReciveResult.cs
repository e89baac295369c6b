/*
 * Result popup for a batch of received goods: it passes the list to its grid and closes itself on
 * OK.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllReciveResult : MonoBehaviour 
{
	#region Value
	public GameObject _objectGrid = null;
	#endregion
	#region Func
	void SetAllReciveResult(List<RandomGoodsBasic> _list)
	{
		_objectGrid.SendMessage("SetAllReciveResultGrid", _list);
	}
	#endregion
	void OnClickOk()
	{
		this.gameObject.SendMessage("OnClose");
	}
}
