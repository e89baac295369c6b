// Stand-in for NGUI's UIWrapContent: a list that reuses a few child rows. The rows stand one item
// size apart, downwards, or rightwards in a horizontal list (as its scroll view's movement makes
// it); each row's real index is its position over the item size (0, -1, -2 ... downwards, 0, 1,
// 2 ... rightwards), and every row is handed to onInitializeItem with it, as NGUI does (minIndex
// and maxIndex only bound the wrapping while scrolling), so a list hides the rows past its items.
// Scrolling is not simulated, so the rows keep the indexes of their positions. On Start, as NGUI
// does, the rows are sorted from the top down (or from the left) and laid out again.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public int minIndex = 0;
    public int maxIndex = 0;
    public bool horizontal = false;
    public OnInitializeItem onInitializeItem;

    void Start()
    {
        List<Transform> _children = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
            _children.Add(transform.GetChild(i));
        _children = horizontal ? _children.OrderBy(x => x.localPosition.x).ToList() : _children.OrderByDescending(x => x.localPosition.y).ToList();
        for (int i = 0; i < _children.Count; ++i)
        {
            _children[i].localPosition = Position(i);
            UpdateItem(_children[i], i);
        }
    }

    Vector3 Position(int _index)
    {
        return horizontal ? new Vector3(_index * itemSize, 0f, 0f) : new Vector3(0f, -_index * itemSize, 0f);
    }

    protected virtual void ResetChildPositions()
    {
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform _child = transform.GetChild(i);
            _child.localPosition = Position(i);
            UpdateItem(_child, i);
        }
    }

    /// <summary>Hands every row to onInitializeItem again where it stands.</summary>
    public void UpdateAllItem()
    {
        for (int i = 0; i < transform.childCount; ++i)
            UpdateItem(transform.GetChild(i), i);
    }

    protected virtual void UpdateItem(Transform _item, int _index)
    {
        int _realIndex = Mathf.RoundToInt((horizontal ? _item.localPosition.x : _item.localPosition.y) / itemSize);
        if (onInitializeItem != null)
            onInitializeItem(_item.gameObject, _index, _realIndex);
    }
}
