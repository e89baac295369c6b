using UnityEngine;

/// <summary>
/// A package window: opened with its festival, whose goods it sells by position, and closed when
/// the player closes it.
/// </summary>
public class PackageWindowBase : MonoBehaviour
{
    protected FestivalDataBasic _festivalDataBasic = null;

    public virtual void Init()
    {
        _festivalDataBasic = null;
    }

    public virtual void OpenWindow(FestivalDataBasic _basic)
    {
        Init();
        _festivalDataBasic = _basic;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Opens the window over the others, as a popup.
    /// </summary>
    public virtual void OpenWindowModal(FestivalDataBasic _basic)
    {
        OpenWindow(_basic);
    }

    /// <summary>
    /// Called when a purchase has given its goods.
    /// </summary>
    public virtual void OnBuyComplete()
    {
        GameUtil.Log("PackageWindowBase OnBuyComplete " + (_festivalDataBasic == null ? 0 : _festivalDataBasic._index));
    }

    /// <summary>
    /// The goods index at the position, 0 when the festival has none there.
    /// </summary>
    public int GetGoodsIndex(int _position)
    {
        if (_festivalDataBasic == null || _position >= _festivalDataBasic._goodsIndexList.Count)
        {
            return 0;
        }
        return _festivalDataBasic._goodsIndexList[_position];
    }

    public virtual void OnClose()
    {
        gameObject.SetActive(false);
    }

    public void OnClickClose()
    {
        OnClose();
    }
}
