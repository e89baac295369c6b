using UnityEngine;

/// <summary>
/// The notice of delivered goods that PlatformPromotionManager opens, one purchase at a time.
/// </summary>
public class PromotionInfoPopup : MonoBehaviour
{
    public UILabel _labelGoodsName;

    void SetPromotionInfoPopup(GoodsDataBasic _data)
    {
        _labelGoodsName.text = _data._name;
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }
}
