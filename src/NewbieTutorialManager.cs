/*
 * Runs a tutorial as a series of dialog steps. SetUpTutorial, reached by message, records the
 * tutorial as seen, loads the steps for the index and starts step 0. Each step positions the
 * dialog box, sets the NPC icon and name, fades the text in through the TextProcess coroutine, and
 * may spawn or destroy a guide prefab. OnNextStepButton first completes the text (FS_TEXTSKIP) and
 * then advances (FS_NEXTSTEP). Past the last step, OnMsgOk re-enables the saved tutorial window
 * and hides this one. Awake gives the focus object this GameObject as its event trigger, and the
 * focus later receives "OutputSetFocus" positions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NewbieTutorialManager : MonoBehaviour 
{
    public UISprite _spriteNpcIcon;
    public UILabel _labelNpcName;
    public UILabel _labelScriptText;
    private Transform _tranformLabel;
    public GameObject _objectHelpPopUp;

    public GameObject _objectFoucs;               // Outlint Set   
    public Transform _objectPrefasPrent;

    private int _currentStep;
    private FocusState _state;
    private List<TutorialBasic> _tutorialBasic;
    private GameObject _objectPrefabs;

    private Vector3 _targetPos;
    private Vector3 _startPos;

    public string _stringDestroy = "Destroy";
    private GameObject _objectTutorialWindow;

    private int _currentTutorialIndex;
    private int _appsflyerTackTutorialIndex = 1001;

    private void Awake() 
    {
        _tranformLabel = _labelScriptText.transform;
        _targetPos = _tranformLabel.localPosition;
        // The text starts 5 units below its resting position so that TextProcess can slide it up
        // into place.
        _startPos = new Vector3(_targetPos.x, _targetPos.y - 5.0f, _targetPos.z);

        _objectFoucs.gameObject.SendMessage("SetEventTrigger", this.gameObject);
    }

    private void OnEnable()
    {
        BackButtonManager.OpenWindow(this.gameObject);
    }

    private void OnDisable()
    {
        // When LoadingManager.IsNotChangeLevel returns true, cleanup is skipped. Coroutines, the
        // guide prefab and the back-button registration are then left as they are.
        if (LoadingManager.IsNotChangeLevel() == true)
        {
            return;
        }

        StopAllCoroutines();

        if (_objectPrefabs != null)
        {
            Destroy(_objectPrefabs);
            _objectPrefabs = null;
        }

        BackButtonManager.CloseWindow(this.gameObject);
    }

    void OnApplicationPause(bool pause)
    {
        if(AppMonitor.instance.GetCurrentLevel() == 7)
        {
            if (pause)
            {
                // While on level 7, a pause moves the step past the end. The next advance then
                // finishes the tutorial through OnMsgOk, and AllTextOutput returns early.
                _currentStep = _tutorialBasic.Count;
            }
        }
    }

    void OnClose() 
    {
        // The back button behaves like the next button: the first press completes the text and the
        // second press advances.
        OnNextStepButton();
    }

    void SetTutorialWindow(GameObject _object)
    {
        _objectTutorialWindow = _object;
    }

    /// <summary>
    /// 튜토리얼 데이타 세팅
    /// </summary>
    private void SetUpTutorial(int _tutorialIndex)
    {
        // 중복 튜토리얼 체크용
        if(UserDataManager.UserData._isTutorial(_tutorialIndex) == false)
        {
            // The tutorial is recorded before its steps are loaded, so an index with no step data
            // still counts as seen.
            UserDataManager.UserData.AddTutorial(_tutorialIndex);
        }

        _state = FocusState.FS_TEXTSKIP;
        _tutorialBasic = TutorialData.GetTutorialBasicListByTutorialIndex(_tutorialIndex);
        if (_tutorialBasic == null) //먼가 튜토 데이타가 비정상
        {
            this.gameObject.SetActive(false);
            GameUtil.Log("SetUpTutorial - None Index : " + _tutorialIndex);
        }
        else
        {
            _currentTutorialIndex = _tutorialIndex;
            NextTutorialStepData(0);
        }
    }

    private void NextTutorialStepData(int _step)
    {
        // Moves the focus to (700, 0) while the new step loads, but only if the focus object is
        // active.
        if(_objectFoucs != null && _objectFoucs.activeInHierarchy == true)
        {
            _objectFoucs.SendMessage("OutputSetFocus", new Vector2(700.0f, 0.0f));
        }

        _state = FocusState.FS_TEXTSKIP;
        _currentStep = _step;

        if(UserDataManager.UserData.NewbieAttendanceRewardCount == 1)
        {
            // This event fires only when the attendance reward count is 1, the tutorial index is
            // 1001 and the step is 0, so its name suffix is always 1.
            if (_currentTutorialIndex == _appsflyerTackTutorialIndex && _currentStep == 0)
            {
                AppsflyerTrackingManager.OnTrackEvent(string.Format("af_120_battle_campaign_guid{0}", (_currentStep + 1)));
            }
        }

        // Stepping past the last entry ends the tutorial instead of indexing the list.
        if (_currentStep >= _tutorialBasic.Count)
        {
            OnMsgOk();
        }
        else
        {
            SetTextBoxPosition(_tutorialBasic[_currentStep]._vecFocusPostion);
            _spriteNpcIcon.gameObject.SendMessage("ChangeSpriteByPath", _tutorialBasic[_currentStep]._npcIcon);
            // "$" in the NPC name and the script is replaced with the user ID.
            _labelNpcName.text = _tutorialBasic[_currentStep]._npcName.Replace("$", UserDataManager.UserData.GetID());

            // The text coroutine is started by name so that this StopCoroutine call can cancel an
            // unfinished animation from the previous step.
            StopCoroutine("TextProcess");
            StartCoroutine("TextProcess", _tutorialBasic[_currentStep]._helpScriptText.Replace("$", UserDataManager.UserData.GetID()));

            //여긴 이쁘고 멋있는 연출들이 들어감
            string prefabsname = _tutorialBasic[_currentStep]._prefabsName;

            // An empty name or "none" means the step has no guide prefab, and any existing prefab
            // is destroyed.
            if(string.IsNullOrEmpty(prefabsname) == false && prefabsname != "none")
            {

                // The destroy keyword removes the current prefab and returns. The text animation
                // already started for the step keeps running.
                if (prefabsname == _stringDestroy)
                {
                    Destroy(_objectPrefabs);
                    _objectPrefabs = null;
                    return;
                }
                else
                {
                    if(_objectPrefabs != null) //먼가 이상하면 지우고
                    {
                        Destroy(_objectPrefabs);
                        _objectPrefabs = null;
                    }

                    Transform _tranform = null;

                    // Loads the prefab from Resources under Prefabs/Guide/ using the step's name.
                    // It is placed at the origin of _objectPrefasPrent with unit scale.
                    _objectPrefabs = Instantiate(Resources.Load("Prefabs/Guide/" + prefabsname, typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
                    _tranform = _objectPrefabs.transform;
                    _tranform.parent = _objectPrefasPrent;
                    _tranform.localScale = Vector3.one;
                    _tranform.localPosition = Vector3.zero;

                    _objectPrefabs.SetActive(true);
                    GameUtil.ReverseZPosByTranform(_tranform);
                }

            }
            else
            {
                if (_objectPrefabs != null) //먼가 이상하면 지우고
                {
                    Destroy(_objectPrefabs);
                    _objectPrefabs = null;
                }
            }
        }
    }
    

    public void OnNextStepButton()
    {
        // Each step takes two presses: one completes the text and the next advances.
        switch (_state)
        {
            case FocusState.FS_TEXTSKIP:
                {
                    AllTextOutput();
                }
                break;
            case FocusState.FS_NEXTSTEP:
                {
                    NextTutorialStepData(_currentStep + 1);
                }
                break;
        }
    }

    public void OnCloseTutorialStep()
    {
        OnMsgOk();
    }

    void OnMsgOk()
    {
        if(_objectTutorialWindow != null)
        {
            _objectTutorialWindow.SetActive(true);
            _objectTutorialWindow = null;
        }
        this.gameObject.SetActive(false);
    }

    void OnMsgX()
    {
        OnClickRePlay();
    }

    public void OnClickRePlay()
    {
        NextTutorialStepData(0);
    }

    void AllTextOutput()
    {
        // StopAllCoroutines also ends TextProcess, so the final alpha, text and position are set
        // directly here.
        StopAllCoroutines();

        _state = FocusState.FS_NEXTSTEP;

        // Past the end there is no step data to show, so only the state changes.
        if(_currentStep >= _tutorialBasic.Count)
        {
            return;
        }

        _objectFoucs.SendMessage("OutputSetFocus", _tutorialBasic[_currentStep]._vecFocusPostion);

        _labelScriptText.text = _tutorialBasic[_currentStep]._helpScriptText.Replace("$", UserDataManager.UserData.GetID());
        _labelScriptText.alpha = 1.0f;
        _tranformLabel.localPosition = _targetPos;
    }

    IEnumerator TextProcess(string _text)
    {
        float _delay = 0.2f;
        float _sec = 0.0f;
        // Timing uses realtimeSinceStartup rather than deltaTime, so the fade still runs when
        // Time.timeScale is 0.
        float _startSec = Time.realtimeSinceStartup;

        _objectFoucs.SendMessage("OutputSetFocus", _tutorialBasic[_currentStep]._vecFocusPostion);
        _labelScriptText.text = _text;
        _labelScriptText.alpha = 0.0f;
        _tranformLabel.localPosition = _startPos;

        while (true)
        {
            // Adds the real time since the previous frame to the running total.
            _sec += (Time.realtimeSinceStartup - _startSec);
            _startSec = Time.realtimeSinceStartup;

            if (_sec >= _delay)
            {
                _labelScriptText.alpha = 1.0f;
                _tranformLabel.localPosition = _targetPos;
                break;
            }

            // For example, 0.1 s into the 0.2 s delay gives a rate of 0.5: alpha 0.5, with the
            // label 2.5 units below its target.
            float _rate = _sec / _delay;
            _labelScriptText.alpha = _rate;
            _tranformLabel.localPosition = _startPos - ((_startPos - _targetPos) * _rate);

            yield return null;
        }        

        // Reached only when the animation completes, so the next press then advances.
        _state = FocusState.FS_NEXTSTEP;
    }

    void SetTextBoxPosition(Vector2 _pos)
    {
        // A focus point at or below y = 0 puts the box at +245. Any focus above 0 puts it at −245.
        if(_pos.y <= 0.0f)
        {
            _objectHelpPopUp.transform.localPosition = new Vector3(0.0f, 245.0f, 0.0f);
        }
        else
        {
            _objectHelpPopUp.transform.localPosition = new Vector3(0.0f, -245.0f, 0.0f);
        }
    }
}
