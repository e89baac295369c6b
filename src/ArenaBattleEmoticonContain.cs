/*
 * Builds the arena emoticon picker and shows sent emoticons on the blue or red side. In arena
 * battles Awake creates one grid item per configured emoticon in a centred row and gives each item
 * this object as its event target, so a click comes back here as OnEmoticonSendRequest. That
 * handler starts the cooldown, passes the emoticon index to ArenaBattleManager, shows the emoticon
 * locally on the owner's side and closes the selection window. Shown emoticons come from a pool
 * keyed by prefab name, and a bundle load happens only when no inactive instance of that name is
 * available.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaBattleEmoticonContain : MonoBehaviour 
{
	public GameObject 		_objectEmoticonSelectWindow 		= null;
	public GameObject 		_objectEmoticonButton 	= null;
	public Transform 		_transformIconParent 	= null;
	public Transform		_transformBlueEmoticon	= null;
	public Transform 		_transformRedEmoticon	= null;
	public float			_itemDistanceX 			= 80f;
	/// <summary>
	/// Pool of every emoticon instance created by GetEmoticonPrefab; entries are never removed,
	/// only reused once inactive.
	/// </summary>
	private List<GameObject> _emoticonPrefabList 	= new List<GameObject>();

	private void Awake()
	{
		if(BattlePlayManager.IsArena() == true)
		{
			List<ArenaEmoticonBasic> emoticonBaseicList= ArenaBattleInfoData.EmoticonData._itemList; 
			int itemCount 				= emoticonBaseicList.Count;
			// Centres the row on the parent's origin, e.g. 3 items at 80 apart give startX = -(80
			// * 0.5 * 2) = -80, so items sit at -80, 0 and 80.
			float startX				= -(_itemDistanceX * 0.5f * (itemCount-1));
			
			for(int i = 0; i < itemCount; ++i)
			{
				GameObject obejctItem 	= Instantiate(Resources.Load("Prefabs/ArenaGUI/ArenaBattleEmoticonGridItem", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);	
				
				// The target must be set before SetData so that a later click on the item can
				// route OnEmoticonSendRequest back to this object.
				obejctItem.SendMessage("SetEventTrigger", gameObject);
				obejctItem.SendMessage("SetData", emoticonBaseicList[i]);
				
				Transform transformItem 	= obejctItem.transform;
				transformItem.parent 		= _transformIconParent;
				transformItem.localScale    = Vector3.one;

				transformItem.localPosition = new Vector3(startX + (_itemDistanceX * i), 0f , 0f);
				
				gameObject.SendMessage("AddIgnoreObject", obejctItem);
			}
		}
	}

	private void OpenEmoticonSelectWindow()
	{		
		_objectEmoticonSelectWindow.SetActive(true);
	}

	private void OnGlobalTouchClose()
	{
		_objectEmoticonSelectWindow.SetActive(false);
	}

	/// <summary>
	/// Arrives from ArenaBattleEmoticonGridItem.OnClickEmoticonSend; without a battle manager
	/// nothing happens, including the window close at the end.
	/// </summary>
	private void OnEmoticonSendRequest(ArenaEmoticonBasic _basic)
	{
		if(ArenaBattleManager.instance == null)
		{
			return;
		}

		ArenaBattleManager.instance.EmoticonCoolTime = ArenaBattleInfoData.EmoticonData.GetEmoticonCoolTime();
		_objectEmoticonButton.SendMessage("SetCoolTime");

		ArenaBattleManager.instance.SendEmoticon(_basic._index);
		// The sender's own emoticon is shown at once, on the owner's team side, with the same
		// index that was passed to the manager.
		ShowEmoticon(new ArenaBattleEmoticonData(_basic._index, BattlePlayManager.GetOwnerTeam()));

		_objectEmoticonSelectWindow.SetActive(false);
	}

	private void ShowEmoticon(ArenaBattleEmoticonData _emoticonData)
	{
		ArenaEmoticonBasic basic = ArenaBattleInfoData.EmoticonData.GetEmoticonBasic(_emoticonData._emoticonIndex);
		if(basic == null)
		{
			return;
		}

		GameObject objectEmoticon = GetEmoticonPrefab(basic._prefabName);
		if(objectEmoticon == null)
		{
			return;
		}

		objectEmoticon.SetActive(true);
		Transform transformEmoticon = objectEmoticon.transform;
		// Any team other than TEAM_BLUE goes to the red anchor; both branches reset scale and
		// position, since a reused instance may have been placed elsewhere.
		if(_emoticonData._teamType == TeamType.TEAM_BLUE)
		{
			transformEmoticon.parent 			= _transformBlueEmoticon;
			transformEmoticon.localScale		= Vector3.one;
			transformEmoticon.localPosition		= Vector3.zero;
		}
		else
		{
			transformEmoticon.parent 			= _transformRedEmoticon;
			transformEmoticon.localScale		= Vector3.one;
			transformEmoticon.localPosition		= Vector3.zero;
		}

		objectEmoticon.SendMessage("PlayAnimation");
	}

	/// <summary>
	/// Returns null for an empty name or "none", so ShowEmoticon shows nothing for such entries.
	/// </summary>
	private GameObject GetEmoticonPrefab(string _prefabName)
	{
		if(string.IsNullOrEmpty(_prefabName) == true || _prefabName.CompareTo("none") == 0)
		{
			return null;
		}

		GameObject objectEmoticon = null;
		int nCount = _emoticonPrefabList.Count;
		for(int i = 0 ; i < nCount ; ++i)
		{
			// An active instance is still in use, so only inactive ones with a matching name are
			// reused.
			if(_emoticonPrefabList[i].activeInHierarchy == true)
			{
				continue;
			}
			
			if(_prefabName.CompareTo(_emoticonPrefabList[i].name) != 0)
			{
				continue;
			}

			return _emoticonPrefabList[i];
		}
		
		objectEmoticon = ResourceManager.LoadBundleToGameObject(BundleType.Prefab, _prefabName);
		// The name is set so that the name comparison in later pool scans finds this instance.
		objectEmoticon.name = _prefabName;
		_emoticonPrefabList.Add(objectEmoticon);
		return objectEmoticon;
	}
}
