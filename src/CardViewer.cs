using UnityEngine;

/// <summary>
/// Shows one card (goods of a type and count) over the screen; closing it tells the viewer info's
/// trigger.
/// </summary>
public class CardViewer : MonoBehaviour
{
    public UILabel _labelText;

    private ViewerCardInfo _info = null;

    void SetViewer(ViewerCardInfo _viewerInfo)
    {
        _info = _viewerInfo;
        _labelText.text = LocalTextData.GetCurrencyNameNoneBB(_info.GetCardType()) + " " + _info.GetCount();
    }

    void OnClose()
    {
        gameObject.SetActive(false);
        _info.OnClose();
    }
}
