/*
 * Grid cell for one emoticon: SetData stores the entry and, unless its prefab name is empty or
 * "none", loads that prefab as a child preview at the cell's origin; a click forwards the stored
 * entry to the object set by SetEventTrigger as OnEmoticonSendRequest.
 */
using UnityEngine;

public class ArenaBattleEmoticonGridItem : MonoBehaviour 
{
	private GameObject 				_objectEmoticonPrefab 	= null;
	private GameObject				_objectEventTrigger 	= null;
	private ArenaEmoticonBasic		_arenaEmoticonBasic 	= null;

	public void OnClickEmoticonSend()
	{
		if(_arenaEmoticonBasic == null)
		{
			return;
		}

		// Clicks are dropped if no trigger was set or the trigger is inactive in the hierarchy.
		if(_objectEventTrigger != null && _objectEventTrigger.activeInHierarchy == true)
		{
			_objectEventTrigger.SendMessage("OnEmoticonSendRequest", _arenaEmoticonBasic);
		}
	}

	private void SetEventTrigger(GameObject _objectEventTrigger)
	{

		this._objectEventTrigger = _objectEventTrigger;
	}

	private void SetData(ArenaEmoticonBasic _basic)
	{
		_arenaEmoticonBasic 	 = _basic;
		
		// The entry is stored before this check, so an entry without a prefab still sends on click
		// but shows no preview.
		if(string.IsNullOrEmpty(_basic._prefabName) == true || _basic._prefabName.CompareTo("none") == 0)
		{
			return;
		}

		_objectEmoticonPrefab = ResourceManager.LoadBundleToGameObject(BundleType.Prefab, _basic._prefabName);

		Transform transformEmoticon			= _objectEmoticonPrefab.transform;
		transformEmoticon.parent			= gameObject.transform;
		transformEmoticon.localScale		= Vector3.one;
		transformEmoticon.localPosition		= Vector3.zero;
		transformEmoticon.localRotation		= Quaternion.identity;
	}
}
