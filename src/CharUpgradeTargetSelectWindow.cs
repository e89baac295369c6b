/*
 * A selection window that drives a separate item-list object only through Unity SendMessage calls,
 * without holding a typed reference to it. Enabling the window resets sorting to ascending and
 * registers it with BackButtonManager, and disabling it unregisters it. Confirming asks the list
 * to update its targets and then hides the window. Cancelling only hides it.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary> スキル付与対象選択ウィンドウ </summary>
public class CharUpgradeTargetSelectWindow : MonoBehaviour
{
    public GameObject _objectSelectItemList   = null; //!< タブの親
    public GameObject _objectSortButton       = null; //!< ソートボタンオブジェクト
    public GameObject _objectSortButtonImage  = null; //!< ソートボタンの画像オブジェクト

    public string _strUpArrow         = "inventoryicon_2";    /// 昇順ボタン画像
    public string _strDownArrow       = "inventoryicon_9";    /// 降順ボタン画像
    /// <summary>
    /// False means ascending. It is reset on every OnEnable, so the sort order does not carry over
    /// between openings.
    /// </summary>
    private bool        _isSortDesecending  = false;    //!< このウィンドウの検索ソート順序とボタン


    /// <summary> 初期化 </summary>
    void Awake()
    {
        // Sent once in Awake, before the first OnEnable.
        _objectSortButton.SendMessage("Sort");
    }

    /// <summary> 有効化 </summary>
    void OnEnable()
    {
        _isSortDesecending = false;
        _objectSortButtonImage.SendMessage("ChangeSpriteByName", _strUpArrow);
        BackButtonManager.OpenWindow(this.gameObject);
    }

    /// <summary> 無効化 </summary>
    void OnDisable()
    {
        BackButtonManager.CloseWindow(this.gameObject);
    }

    /// <summary> キャンセル処理 </summary>
    public void OnClickCancel()
    {
        OnClose();
    }

    /// <summary> 確定処理 </summary>
    public void OnClickConfirm()
    {
        // Sent before hiding, so the list applies the selection while the window is still active.
        _objectSelectItemList.SendMessage("UpdateTargetList");
        OnClose();
    }

    /// <summary> スキル昇降ソート処理 </summary>
    public void OnClickGradeSort()
    {
        _isSortDesecending = !_isSortDesecending;
        // The sprite follows the new flag: true shows the down arrow, false shows the up arrow.
        _objectSortButtonImage.SendMessage("ChangeSpriteByName", !_isSortDesecending ? _strUpArrow : _strDownArrow);

        // ソートデータの設定
        {
            // The arguments match those in SetSelectList, so the two paths differ only in the
            // descending flag.
            SortInfoData sortInfoData = new SortInfoData(1, _isSortDesecending, false, 5);

            _objectSelectItemList.SendMessage("SetSortType", sortInfoData);
        }
        _objectSelectItemList.SendMessage("UpdateGridItem");
    }

    /// <summary> 対象リストの設定 </summary>
    /// <param name="_targetCharList"> 対象リスト </param>
    void SetSelectList(List<uint> _targetCharList)
    {
        // ソートデータの設定
        {
            // The sort type is set before Initialize so that the list is built in the current
            // order.
            SortInfoData sortInfoData = new SortInfoData(1, _isSortDesecending, false, 5);

            _objectSelectItemList.SendMessage("SetSortType", sortInfoData);
        }

        // リスト作成
        _objectSelectItemList.SendMessage("Initialize", _targetCharList);
    }

    /// <summary> 素材キャラリストの設定 </summary>
    /// <param name="_growthUpDataList"> 素材キャラリスト </param>
    void SetStuffList(List<CharGrowthUpRequestData> _growthUpDataList)
    {
        _objectSelectItemList.SendMessage("SetStuffList", _growthUpDataList);
    }

    /// <summary> 閉じる処理 </summary>
    void OnClose()
    {
        // Deactivating the object triggers OnDisable, which removes the window from
        // BackButtonManager.
        this.gameObject.SetActive(false);
    }
}
