// Stand-in for NGUI's UIWrapContent: a list that reuses a few child rows. The rows stand one item
// size apart downwards; each row's real index is its position over the item size (0, -1, -2 ...),
// and every row is handed to onInitializeItem with it, as NGUI does (minIndex and maxIndex only
// bound the wrapping while scrolling), so the list hides the rows past its items.
// Scrolling is not simulated, so the rows keep the first indexes.
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public int minIndex = 0;
    public int maxIndex = 0;
    public OnInitializeItem onInitializeItem;

    protected virtual void ResetChildPositions()
    {
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform _child = transform.GetChild(i);
            _child.localPosition = new Vector3(0f, -i * itemSize, 0f);
            UpdateItem(_child, i);
        }
    }

    protected virtual void UpdateItem(Transform _item, int _index)
    {
        int _realIndex = Mathf.RoundToInt(_item.localPosition.y / itemSize);
        if (onInitializeItem != null)
            onInitializeItem(_item.gameObject, _index, _realIndex);
    }

    /// <summary>Hands every row to onInitializeItem again at its place.</summary>
    public void UpdateAllItem()
    {
        for (int i = 0; i < transform.childCount; ++i)
            UpdateItem(transform.GetChild(i), i);
    }
}
