/*
 * Fills a wrapping scroll list with received goods, using a fixed pool of nine item objects that
 * are reused as the list scrolls. Awake builds the pool and hooks the wrap callback.
 * SetAllReciveResultGrid then sets the index range and rewinds the list, after which each callback
 * maps a row to a list entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllReciveResultGrid : MonoBehaviour
{
    public GameObject _objectPanel = null;

    private UIWrapContent _uiWrapContent = null;
    private int _maxGridItem = 9;

    private List<RandomGoodsBasic> _randomBoodsBasicList = new List<RandomGoodsBasic>();

    void Awake()
    {
        _uiWrapContent = gameObject.GetComponent<UIWrapContent>();
        _uiWrapContent.onInitializeItem = OnInitializeItem;

        Transform _transform = gameObject.transform;

        for (int i = 0; i < _maxGridItem; ++i)
        {
            GameObject _object = (GameObject)Instantiate(Resources.Load("Prefabs/AllReciveResult/AllReciveResultGridItem", typeof(GameObject)), Vector3.zero, Quaternion.identity);
            Transform _transformItem = _object.transform;
            _transformItem.parent = _transform;
            _transformItem.localScale = Vector3.one;
            _transformItem.localPosition = Vector3.zero;
            _object.SetActive(false);
        }
    }

    #region etc Func

    void SetAllReciveResultGrid(List<RandomGoodsBasic> _list)
    {
        _randomBoodsBasicList = _list;

        // 최대 인덱스
        _uiWrapContent.minIndex = -(_randomBoodsBasicList.Count - 1);
        _uiWrapContent.maxIndex = 0;

        this.StartPosition(0);
    }

    void StartPosition(int _position)
    {
        gameObject.SendMessage("ResetChildPositions");

        if (_objectPanel)
        {
            _objectPanel.SendMessage("Init");
            // Position 0 gives an offset of 0, which puts the panel at the first row.
            _objectPanel.SendMessage("SetMovePanel", (float)(_position * _uiWrapContent.itemSize));
        }
    }

    void OnInitializeItem(GameObject _objectGrid, int _wrapIndex, int _realIndex)
    {
        if (gameObject.activeInHierarchy == false)
            return;


        // Negative real indices become list positions by absolute value, so real index -3 shows
        // entry 3; rows past the end of the list are hidden.
        int _index = Mathf.Abs(_realIndex);
        if (_index < _randomBoodsBasicList.Count)
        {
            _objectGrid.SetActive(true);
            _objectGrid.SendMessage("SetReciveResultItem", _randomBoodsBasicList[_index]);
        }
        else
        {
            _objectGrid.SetActive(false);
        }
    }

    #endregion
}
