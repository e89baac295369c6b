/*
 * Builds a help window listing mileage entries: on Awake each entry from MileageData fills the
 * icon slot and count label at the same index, and an item icon is spawned under the slot when the
 * entry's item code resolves to a random box. OnSelectTrigger turns a received index into a
 * random-card info viewer. Enabling and disabling register and unregister the window with
 * BackButtonManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class MileageHelpWindow : MonoBehaviour
{
	// 아이콘 트랜스폼
	public Transform[] _transformIconList = null;
	// 마일리지 수량 레이블
	public UILabel[] _labelMileageCountList = null;

	private void Awake()
	{
		List<MileageBasic> list = MileageData.GetMileageList();
		// Each array is bounds-checked separately, so with 5 entries, 4 icon slots and 5 labels
		// the fifth entry only gets its count label.
		for (int i = 0; i < list.Count; i++)
		{
			// 아이콘
			if (i < _transformIconList.Length)
			{
				_transformIconList[i].SendMessage("SetText", list[i]._name);

				RandomBoxBasic randomBoxBasic = RandomBoxData.GetRandomBoxBasic(list[i]._itemCode);
				if (randomBoxBasic != null)
				{
					GameObject itemIcon = Instantiate(Resources.Load("Prefabs/Icon/ItemIcon", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
					Transform iconTransform = itemIcon.transform;
					// Parenting before setting scale and position makes those local values
					// relative to the slot.
					iconTransform.parent = _transformIconList[i];
					iconTransform.localScale = Vector3.one;
					iconTransform.localPosition = new Vector3(0f, 42f, 0f);
					itemIcon.SetActive(true);

					itemIcon.SendMessage("SetRandomBoxBasic", randomBoxBasic);
					itemIcon.SendMessage("SetEventTrigger", gameObject);
					itemIcon.SendMessage("SetUniqueIndex", (uint)randomBoxBasic._index);
				}
			}

			// 마일리지 수량
			if (i < _labelMileageCountList.Length)
			{
				_labelMileageCountList[i].text = list[i]._mileageCount.ToString();
			}
		}
	}

	private void OnEnable()
	{
		BackButtonManager.OpenWindow(gameObject);
	}

	private void OnDisable()
	{
		BackButtonManager.CloseWindow(gameObject);
	}

	private void OnSelectTrigger(uint _index)
	{
		// Without a manager instance, selection opens nothing.
		if (FindObjectManager.instance != null)
		{
			FindObjectManager.instance.SetViewer(new ViewerCardInfo(ViewerCardType.CARD_RANDOM_INFO, (int)_index, 1, 0, 0, null, null, "OnCompleteClose", false, 0));
		}
	}

	// 윈도우 닫기
	public void OnClose()
	{
		// Deactivating runs OnDisable, which unregisters the window from BackButtonManager.
		gameObject.SetActive(false);
	}
}
