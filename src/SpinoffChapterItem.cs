using UnityEngine;
using System;

/// <summary> 
/// SpinOff Mode Chapter 1-8 Item
/// </summary>
public class SpinoffChapterItem
{
	private int _objectIndex;					// item index
	private GameObject _objectTile;				// tile object

	/// <summary> 
	/// SpinOffChapterItem
	/// </summary>
	public SpinoffChapterItem(int _index, Transform _transform, GameObject _eventTrigger)
	{
		_objectIndex = _index;
		// When the prefab cannot be made, the item keeps a null tile and GetTileTransfrom will
		// throw.
		_objectTile = GameUtil.GetPrefabs("Prefabs/CampaignGUI/CampaignSpinoffTile", _transform);

		if (_objectTile != null)
		{
			_objectTile.SetActive(true);
			_objectTile.SendMessage("SetObjectByIndex", _objectIndex);
			_objectTile.SendMessage("SetEventTrigger", _eventTrigger);

			CreateRequestComplete();
		}
	}

	/// <summary> 
	/// To finish the creation.
	/// </summary>
	void CreateRequestComplete()
	{
		// An inactive tile is not updated because SendMessage would reach no components.
		if (_objectTile.activeInHierarchy == false)
		{
			return;
		}

		_objectTile.SendMessage("UpdateItem");
	}

	/// <summary> 
	/// Set Index
	/// </summary>
	public void SetObjectIndex(int _index)
	{
		_objectIndex = _index;
	}

	/// <summary> 
	/// Get Index
	/// </summary>
	public int GetObjectIndex()
	{
		return _objectIndex;
	}

	/// <summary> 
	/// Get TileObject
	/// </summary>
	public GameObject GetObjectTile()
	{
		return _objectTile;
	}

	/// <summary> 
	/// Get TileObject's Transform
	/// </summary>
	public Transform GetTileTransfrom()
	{
		return _objectTile.transform;
	}

	/// <summary> 
	/// Update Tile Object
	/// </summary>
	public void UpdateTile()
	{
		if (_objectTile != null)
		{
			_objectTile.SetActive(true);
			// The tile is re-pointed at the current index before the refresh, so SetObjectIndex
			// must come before UpdateTile.
			_objectTile.SendMessage("SetObjectByIndex", _objectIndex);

			CreateRequestComplete();
		}
	}

}
