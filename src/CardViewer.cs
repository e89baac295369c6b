using UnityEngine;

/// <summary>
/// Shows one card (goods of a type and count, a random box by its own name) over the screen;
/// closing it tells the viewer info's trigger.
/// </summary>
public class CardViewer : MonoBehaviour
{
    public UILabel _labelText;

    private ViewerCardInfo _info = null;

    void SetViewer(ViewerCardInfo _viewerInfo)
    {
        _info = _viewerInfo;
        string _name = LocalTextData.GetCurrencyNameNoneBB(_info.GetCardType());
        if (_info.GetCardType() == (int)ElementType.ET_RANDOM_BOX)
            _name = RandomBoxData.GetRandomBoxBasic(_info.GetCode())._nameNoneBB;
        _labelText.text = _name + " " + _info.GetCount();
    }

    void OnClose()
    {
        gameObject.SetActive(false);
        _info.OnClose();
    }
}
