using UnityEngine;

/// <summary>
/// A grid row that hands out the items it holds, in order.
/// </summary>
public class GridItemListOut : MonoBehaviour
{
	public GameObject[] _objectItemList = new GameObject[0];

	public int GetCount()
	{
		return _objectItemList.Length;
	}

	public GameObject GetItem(int _index)
	{
		return _objectItemList[_index];
	}
}
