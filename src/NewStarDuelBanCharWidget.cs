/*
 * Shows the banned-character icons for a single week of New Star Duel. Awake creates one CharIcon
 * under each slot transform. SetData, reached by message, picks the current or the next week's ban
 * list from the week state and fills the icons in list order.
 */
using UnityEngine;

public class NewStarDuelBanCharWidget : MonoBehaviour
{
    public Transform[] _transformCharIcons;

    /// <summary>
    /// Runs parallel to _transformCharIcons: entry i is the icon under slot i.
    /// </summary>
    GameObject[] _objectCharIcons;

    private NewStarDuelCharBanData _banCharData;

    private void Awake()
    {
        _objectCharIcons = new GameObject[_transformCharIcons.Length];
        for (int i = 0, max = _transformCharIcons.Length; i < max; ++i)
        {
            GameObject _char = Instantiate(Resources.Load("Prefabs/Icon/CharIcon", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
            Transform _tranform = _char.transform;
            _tranform.parent = _transformCharIcons[i];
            _tranform.localScale = Vector3.one;
            _tranform.localPosition = Vector3.zero;
            _objectCharIcons[i] = _char;
        }

    }

    void SetData()
    {
        NewStarDuelBanListCondition _condition = NewStarDuelBanListCondition.NSDBLT_CURRENT;
        // When the week state is 0, the NSDBLT_NEXT_WEEK entry is used. The enum's integer value
        // is the index into BanCharDataList.
        if (GlobalDateManager.GetNewStarDuelWeekState() == 0)
        {
            _condition = NewStarDuelBanListCondition.NSDBLT_NEXT_WEEK;
        }

        _banCharData = NewStarDuelManager.BanCharDataList[(int)_condition];

        // If there are more banned characters than slots, nothing is filled at all; the list is
        // not cut short to fit.
        if (_banCharData.BanCharList.Count > _objectCharIcons.Length)
        {
            return;
        }

        for (int i = 0, max = _banCharData.BanCharList.Count; i < max; ++i)
        {
            CharBasic _charBasic = CharInfoData.GetCharBasicByUniqueCode(_banCharData.BanCharList[i]);

            // Unknown codes leave that slot as it was, and slots beyond the list count are not
            // touched.
            if (_charBasic != null)
            {
                _objectCharIcons[i].SetActive(true);
                _objectCharIcons[i].SendMessage("SetStar", _charBasic);
                _objectCharIcons[i].SendMessage("SetCharPath", _charBasic.GetCharDesignBasic(0)._uiIconImageName);
                _objectCharIcons[i].SendMessage("SetCharType", _charBasic._type);
                _objectCharIcons[i].SendMessage("DisableLevel");
            }
        }
    }
}
