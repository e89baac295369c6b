/*
 * Shows required-character icons from a list of character codes and hides the slots that have no
 * code. It then shifts _moveTarget left by _distanceX for each shown icon after the first. The
 * check messages are forwarded only to icons active in the hierarchy. CheckShow moves this object
 * to x 10000 when any given object is active, and back to x 0 otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CampaignSpinoffMustChar : MonoBehaviour {

	public List<GameObject> _objectIconList;

	public Transform _moveTarget;

	public int _defaultPosX;
	public int _distanceX;

	void SetMustCharList(List<int> _list)
	{
		// Counting starts at -1, so one shown icon leaves x at _defaultPosX; three shown icons
		// with _distanceX 40 give the default minus 80, and none shown gives the default plus 40.
		int _moveRate = -1;
		for(int a = 0, b = _objectIconList.Count; a < b; ++a)
		{
			// A slot shows an icon only when the list reaches that slot and its code is not 0;
			// extra codes beyond the slot count are ignored.
			if( a < _list.Count && _list[a] != 0)
			{
				++_moveRate;
				_objectIconList[a].SetActive(true);
				_objectIconList[a].SendMessage("SetMustCharItem", _list[a]);
			}
			else
			{
				_objectIconList[a].SetActive(false);
			}
		}

		Vector3 pos = _moveTarget.localPosition;
		pos.x = _defaultPosX - (_distanceX * _moveRate);

		_moveTarget.localPosition = pos;
	}

	void CheckMustCharByInven()
	{
		for(int a = 0, b = _objectIconList.Count; a < b; ++a)
		{
			if( _objectIconList[a].activeInHierarchy)
			{
				_objectIconList[a].SendMessage("CheckMustCharItemByInven");
			}
		}
	}

	void CheckMustCharByBattlePlayData()
	{
		for(int a = 0, b = _objectIconList.Count; a < b; ++a)
		{
			if( _objectIconList[a].activeInHierarchy)
			{
				_objectIconList[a].SendMessage("CheckMustCharItemByBattlePlayData");
			}
		}
	}

	void CheckShow(GameObject[] _objectActivCheckList)
	{
		StartCoroutine("CheckActiveList", _objectActivCheckList);
	}

	IEnumerator CheckActiveList(GameObject[] _objectActivCheckList)
	{
		// The check waits one frame, so activations made in the same frame are seen before they
		// are read.
		yield return null;

		Vector3 _pos = this.transform.localPosition;

		for( int i = 0; i < _objectActivCheckList.Length; ++i)
		{
			if( _objectActivCheckList[i].activeSelf == true)
			{
				_pos.x = 10000f;
				this.transform.localPosition = _pos;
				yield break;
			}
		}

		_pos.x = 0f;
		this.transform.localPosition = _pos;
	}
}
