/*
 * Shows an NPC guide panel for New Star Duel. Awake spawns the NPC and sets its name and speech,
 * sizing the speech balloon to fit the text. SetShow fades the panel alpha in and then reveals the
 * virtual button. OnVirtualButton sends "OnClickDeckSetting" to the object given by
 * SetEventTrigger and fades out, deactivating the panel at the end. SetEventTrigger must run
 * before OnVirtualButton, because the trigger is null otherwise.
 */
using UnityEngine;
using System.Collections;

public class NewStarDuelNewbieWindow : MonoBehaviour
{
    public UIPanel _panel;
    public GameObject _objectTutorialButton;
    public GameObject _objectVirtualButton;

    public Vector3 _npcPos;

    public float _fadeInSec;
    public float _fadeOutSec;

    public UILabel _labelNpcName;
    public UILabel _labelNpcMent;

    public UISprite _backGroundSprite;

    public string _npcPrefabsName;
    public int _npcNameCode;
    public int _npcMentCode;

    GameObject _objectNpcPrefabs;
    GameObject _objectEventTrigger;

    private void Awake()
    {
        // The NPC is spawned only if the manager exists. Without it the panel shows no NPC.
        if (NpcPrefabsManager.Instance != null)
            _objectNpcPrefabs = NpcPrefabsManager.Instance.GetNpcPrefab(_npcPrefabsName, _panel.transform, _npcPos, Quaternion.identity);

        if (_objectNpcPrefabs != null)
            _objectNpcPrefabs.SetActive(true);

        _labelNpcName.text = LocalTextData.GetLocalText(_npcNameCode);
        SetSpeechBalloon(LocalTextData.GetLocalText(_npcMentCode));
    }


    void SetEventTrigger(GameObject _object)
    {
        _objectEventTrigger = _object;
    }

    public void OnVirtualButton()
    {
        _objectVirtualButton.SetActive(false);
        _objectTutorialButton.SetActive(false);

        _objectEventTrigger.SendMessage("OnClickDeckSetting");

        SetHide();
    }


    void SetShow()
    {
        _objectTutorialButton.SetActive(true);
        _panel.alpha = 0.0f;
        StartCoroutine("ShowProcess");
    }

    void SetHide()
    {
        _objectTutorialButton.SetActive(false);
        // Stops the show fade so it cannot overwrite the alpha while the panel hides.
        StopAllCoroutines();
        StartCoroutine("HideProcess");
    }

    IEnumerator ShowProcess()
    {
        float _sec = 0.0f;

        while (true)
        {
            _sec += Time.deltaTime;
            // The loop ends once the elapsed time passes the duration, and alpha is then set
            // exactly to 1. If _fadeInSec is 0, the first frame with a positive deltaTime exits
            // before any division.
            if (_sec > _fadeInSec) break;

            SetAlpha(_sec / _fadeInSec);

            yield return null;
        }

        _panel.alpha = 1.0f;
        _objectVirtualButton.SetActive(true);

        GameUtil.ReverseZPosByTranform(this.transform);
    }

    void SetAlpha(float _alpha)
    {
        _panel.alpha = _alpha;
    }

    IEnumerator HideProcess()
    {
        float _sec = 0.0f;

        while (true)
        {
            _sec += Time.deltaTime;
            if (_sec > _fadeOutSec) break;

            // For example, with _fadeOutSec 0.5 and 0.2 s elapsed, alpha is 1 − 0.4 = 0.6.
            SetAlpha(1.0f - (_sec / _fadeOutSec));

            yield return null;
        }

        _panel.alpha = 0.0f;
        gameObject.SetActive(false);
    }

    void SetSpeechBalloon(string _msg)
    {
        _labelNpcMent.text = _msg;
        // The balloon height is the printed text height times the label's y scale, plus the top
        // and bottom borders, plus 2.8 times the label's offset below the top border. For example,
        // printed 40, scale 1, borders 10 and 10, and label y −30 give 40 + 20 + 20 × 2.8 = 116.
        float _mentSize = _labelNpcMent.printedSize.y * _labelNpcMent.transform.localScale.y;

        Vector4 _boarder = _backGroundSprite.border;
        _mentSize += _boarder.y + _boarder.w + ((-_labelNpcMent.transform.localPosition.y - _boarder.y) * 2.8f);
        _backGroundSprite.height = Mathf.RoundToInt(_mentSize);

    }
}
