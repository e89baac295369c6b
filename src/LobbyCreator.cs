/*
 * Slides four groups of panels (top, left, right, bottom) into their scene-placed positions when
 * the lobby starts, or places them there at once and opens one window when a default window was
 * requested. Start records each panel's local position as its resting spot, moves every panel out
 * by its side's offset, then starts Initialize. The recorded lists share indices with the
 * Transform arrays, and SetInPos, SetOutPos, BlindIn and BlindOut all read them by array index.
 * BlindIn and BlindOut ease the panels between the offset and resting positions over 0.3 seconds.
 * StartBlindIn and StartBlindOut stop every coroutine on this component before starting theirs, so
 * only one slide runs at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LobbyCreator : MonoBehaviour
{
    /// <summary>
    /// Objects switched on only on the normal entry path of Initialize, just before the slide-in
    /// starts; null entries are skipped.
    /// </summary>
    public GameObject[] _objectActiveList = null;

    /// <summary>
    /// Panels grouped by the side they slide from. Each array lines up index by index with the
    /// matching ScenePos list filled in Start, and null slots are allowed.
    /// </summary>
    public Transform[] _transformTopBlind = null;
    public Transform[] _transformLeftBlind = null;
    public Transform[] _transformRightBlind = null;
    public Transform[] _transformBottomBlind = null;

    /// <summary>
    /// Offsets added to a panel's resting position to get its hidden position. For example, a
    /// resting (0, 200, 0) with a top offset of (0, 400, 0) is hidden at (0, 600, 0).
    /// </summary>
    public Vector3 _topStartPos;
    public Vector3 _leftStartPos;
    public Vector3 _rightStartPos;
    public Vector3 _bottomStartPos;

    /// <summary>
    /// Indexed by window type minus one: Initialize opens element _defaultWindow - 1, so a window
    /// type value of 3 opens element 2.
    /// </summary>
    public GameObject[] _objectMainWindowList = null;

    /// <summary>
    /// The main info object gets LobbyEnter whenever SetInPos runs while it is active. The move
    /// controller gets SelectTarget with the stored UI move item.
    /// </summary>
    public GameObject _objectMainInfo = null;
    public GameObject _objectUiMoveController = null;

    /// <summary>
    /// Resting local positions, captured in Start before SetOutPos moves anything, so they hold the
    /// placement set in the scene. Every later placement is computed from these lists.
    /// </summary>
    private List<Vector3> _topBlindScenePos = new List<Vector3>();
    private List<Vector3> _leftBlindScenePos = new List<Vector3>();
    private List<Vector3> _rightBlindScenePos = new List<Vector3>();
    private List<Vector3> _bottomBlindScenePos = new List<Vector3>();

    // MonoBehaviour Functions
    private void Start()
    {        
        PlatformPromotionManager.Instance.OnRegisterPromotion();
        int i, max;
        if (_transformTopBlind != null && _transformTopBlind.Length > 0)
        {
            i = 0;
            max = _transformTopBlind.Length;
            for (; i < max; ++i)
            {
                // A null entry keeps its place with a zero position, so the list stays as long as
                // the array and later lookups by array index stay aligned.
                _topBlindScenePos.Add(_transformTopBlind[i] == null ? Vector3.zero : _transformTopBlind[i].localPosition);
            }
        }
        if (_transformLeftBlind != null && _transformLeftBlind.Length > 0)
        {
            i = 0;
            max = _transformLeftBlind.Length;
            for (; i < max; ++i)
            {
                _leftBlindScenePos.Add(_transformLeftBlind[i] == null ? Vector3.zero : _transformLeftBlind[i].localPosition);
            }
        }
        if (_transformRightBlind != null && _transformRightBlind.Length > 0)
        {
            i = 0;
            max = _transformRightBlind.Length;
            for (; i < max; ++i)
            {
                _rightBlindScenePos.Add(_transformRightBlind[i] == null ? Vector3.zero : _transformRightBlind[i].localPosition);
            }
        }
        if (_transformBottomBlind != null && _transformBottomBlind.Length > 0)
        {
            i = 0;
            max = _transformBottomBlind.Length;
            for (; i < max; ++i)
            {
                _bottomBlindScenePos.Add(_transformBottomBlind[i] == null ? Vector3.zero : _transformBottomBlind[i].localPosition);
            }
        }
        // This must come after the four lists are filled, because SetOutPos reads them by index.
        // Panels then begin at their hidden positions, ready for BlindIn.
        SetOutPos();
        // Initialize waits one frame before reading the requested default window.
        StartCoroutine("Initialize");
    }
    private void OnDestroy()
    {
        StopAllCoroutines();
    }
    private void OnDiable()
    {
        StopAllCoroutines();
    }
    private void SetActiveObjectList()
    {
        if (_objectActiveList != null)
        {
            for (int i = 0, count = _objectActiveList.Length; i < count; ++i)
            {
                if (_objectActiveList[i] == null)
                    continue;
                _objectActiveList[i].SetActive(true);
            }
        }
    }
    
    /// <summary>
    /// Snaps every panel to its recorded resting position, then sends LobbyEnter if the main info
    /// object is active. Both the end of BlindIn and the direct entry path use it, so LobbyEnter is
    /// sent on either route.
    /// </summary>
    private void SetInPos()
    {
        int i, max;

        if (_transformTopBlind != null && _transformTopBlind.Length > 0)
        {
            i = 0;
            max = _transformTopBlind.Length;
            for (; i < max; ++i)
            {
                if (_transformTopBlind[i] == null)
                    continue;
                // Indexing the list by i works because Start added one entry per array slot, null
                // slots included.
                _transformTopBlind[i].localPosition = _topBlindScenePos[i];
            }
        }

        if (_transformLeftBlind != null && _transformLeftBlind.Length > 0)
        {
            i = 0;
            max = _transformLeftBlind.Length;
            for (; i < max; ++i)
            {
                if (_transformLeftBlind[i] == null)
                    continue;
                _transformLeftBlind[i].localPosition = _leftBlindScenePos[i];
            }
        }
        if (_transformRightBlind != null && _transformRightBlind.Length > 0)
        {
            i = 0;
            max = _transformRightBlind.Length;
            for (; i < max; ++i)
            {
                if (_transformRightBlind[i] == null)
                    continue;
                _transformRightBlind[i].localPosition = _rightBlindScenePos[i];
            }
        }
        if (_transformBottomBlind != null && _transformBottomBlind.Length > 0)
        {
            i = 0;
            max = _transformBottomBlind.Length;
            for (; i < max; ++i)
            {
                if (_transformBottomBlind[i] == null)
                    continue;
                _transformBottomBlind[i].localPosition = _bottomBlindScenePos[i];
            }
        }

        if (_objectMainInfo.activeSelf)
        {
            _objectMainInfo.SendMessage("LobbyEnter");
        }
    }

    /// <summary>
    /// Places every panel at its resting position plus its side's offset. Start and the end of
    /// BlindOut both use it.
    /// </summary>
    private void SetOutPos()
    {
        int i, max;

        if (_transformTopBlind != null && _transformTopBlind.Length > 0)
        {
            i = 0;
            max = _transformTopBlind.Length;
            for (; i < max; ++i)
            {
                if (_transformTopBlind[i] == null)
                    continue;
                _transformTopBlind[i].localPosition = _topBlindScenePos[i] + _topStartPos;
            }
        }

        if (_transformLeftBlind != null && _transformLeftBlind.Length > 0)
        {
            i = 0;
            max = _transformLeftBlind.Length;
            for (; i < max; ++i)
            {
                if (_transformLeftBlind[i] == null)
                    continue;
                _transformLeftBlind[i].localPosition = _leftBlindScenePos[i] + _leftStartPos;
            }
        }

        if (_transformRightBlind != null && _transformRightBlind.Length > 0)
        {
            i = 0;
            max = _transformRightBlind.Length;
            for (; i < max; ++i)
            {
                if (_transformRightBlind[i] == null)
                    continue;
                _transformRightBlind[i].localPosition = _rightBlindScenePos[i] + _rightStartPos;
            }
        }

        if (_transformBottomBlind != null && _transformBottomBlind.Length > 0)
        {
            i = 0;
            max = _transformBottomBlind.Length;
            for (; i < max; ++i)
            {
                if (_transformBottomBlind[i] == null)
                    continue;
                _transformBottomBlind[i].localPosition = _bottomBlindScenePos[i] + _bottomStartPos;
            }
        }
    }

    /// <summary>
    /// Linear interpolation: rate 0 gives _startPos and rate 1 gives _targetPos. With start (0,
    /// 600, 0), target (0, 200, 0) and rate 0.5, the result is (0, 400, 0).
    /// </summary>
    private void SetTransformPos(Transform _transform, Vector3 _startPos, Vector3 _targetPos, float _rate)
    {
        _transform.localPosition = _startPos - (_startPos - _targetPos) * _rate;
    }

    private void StartBlindIn()
    {
        // This also stops a running slide in the other direction, or Initialize, before the new
        // slide begins.
        StopAllCoroutines();
        StartCoroutine("BlindIn");
    }

    private void StartBlindOut()
    {
        StopAllCoroutines();
        StartCoroutine("BlindOut");
    }

    // Process
    private IEnumerator BlindIn()
    {
        // Moves each panel from hidden to resting over 0.3 seconds, one step per frame.
        int i = 0, max = 0;

        float _currentTime = 0.0f;
        float _moveSec = 0.3f;

        while (true)
        {
            _currentTime += Time.deltaTime;
            // Time is added before the check, so the first frame already moves by one frame's
            // delta. Once 0.3 s is reached, SetInPos sets the exact final positions instead of
            // interpolating, so no partial step is left over.
            if (_currentTime >= _moveSec)
            {
                SetInPos();
                break;
            }
            else
            {
                // Ease-in curve, slow at first and fastest at the end. At 0.15 s the rate is 1 -
                // cos(pi/4), about 0.293; it nears 1 as time nears 0.3 s.
                float _rate = 1.0f - Mathf.Cos(_currentTime / _moveSec * (Mathf.PI * 0.5f));
                if (_transformTopBlind != null && _transformTopBlind.Length > 0)
                {
                    i = 0;
                    max = _transformTopBlind.Length;
                    for (; i < max; ++i)
                    {
                        if (_transformTopBlind[i] == null)
                            continue;
                        // The start is the hidden position and the target is the resting one, the
                        // reverse of BlindOut.
                        SetTransformPos(_transformTopBlind[i], _topBlindScenePos[i] + _topStartPos, _topBlindScenePos[i], _rate);
                    }
                }
                if (_transformLeftBlind != null && _transformLeftBlind.Length > 0)
                {
                    i = 0;
                    max = _transformLeftBlind.Length;
                    for (; i < max; ++i)
                    {
                        if (_transformLeftBlind[i] == null)
                            continue;
                        SetTransformPos(_transformLeftBlind[i], _leftBlindScenePos[i] + _leftStartPos, _leftBlindScenePos[i], _rate);
                    }
                }
                if (_transformRightBlind != null && _transformRightBlind.Length > 0)
                {
                    i = 0;
                    max = _transformRightBlind.Length;
                    for (; i < max; ++i)
                    {
                        if (_transformRightBlind[i] == null)
                            continue;
                        SetTransformPos(_transformRightBlind[i], _rightBlindScenePos[i] + _rightStartPos, _rightBlindScenePos[i], _rate);
                    }
                }
                if (_transformBottomBlind != null && _transformBottomBlind.Length > 0)
                {
                    i = 0;
                    max = _transformBottomBlind.Length;
                    for (; i < max; ++i)
                    {
                        if (_transformBottomBlind[i] == null)
                            continue;
                        SetTransformPos(_transformBottomBlind[i], _bottomBlindScenePos[i] + _bottomStartPos, _bottomBlindScenePos[i], _rate);
                    }
                }
            }            
            // Yields once per frame, so the next step uses that frame's deltaTime.
            yield return null;
        }
    }

    /// <summary>
    /// Mirror of BlindIn, with the same 0.3 s timing and curve. Each panel goes from resting to
    /// hidden, and the loop ends with SetOutPos.
    /// </summary>
    private IEnumerator BlindOut()
    {
        int i, max;

        float _currentTime = 0.0f;
        float _moveSec = 0.3f;

        while (true)
        {
            _currentTime += Time.deltaTime;
            if (_currentTime >= _moveSec)
            {
                SetOutPos();
                break;
            }
            else
            {
                float _rate = 1.0f - Mathf.Cos(_currentTime / _moveSec * (Mathf.PI * 0.5f));
                
                if (_transformTopBlind != null && _transformTopBlind.Length > 0)
                {
                    i = 0;
                    max = _transformTopBlind.Length;
                    for (; i < max; ++i)
                    {
                        if (_transformTopBlind[i] == null)
                            continue;
                        SetTransformPos(_transformTopBlind[i], _topBlindScenePos[i], _topBlindScenePos[i] + _topStartPos, _rate);
                    }
                }
                
                if (_transformLeftBlind != null && _transformLeftBlind.Length > 0)
                {
                    i = 0;
                    max = _transformLeftBlind.Length;
                    for (; i < max; ++i)
                    {
                        if (_transformLeftBlind[i] == null)
                            continue;
                        SetTransformPos(_transformLeftBlind[i], _leftBlindScenePos[i], _leftBlindScenePos[i] + _leftStartPos, _rate);
                    }
                }

                if (_transformRightBlind != null && _transformRightBlind.Length > 0)
                {
                    i = 0;
                    max = _transformRightBlind.Length;
                    for (; i < max; ++i)
                    {
                        if (_transformRightBlind[i] == null)
                            continue;
                        SetTransformPos(_transformRightBlind[i], _rightBlindScenePos[i], _rightBlindScenePos[i] + _rightStartPos, _rate);
                    }
                }

                if (_transformBottomBlind != null && _transformBottomBlind.Length > 0)
                {
                    i = 0;
                    max = _transformBottomBlind.Length;
                    for (; i < max; ++i)
                    {
                        if (_transformBottomBlind[i] == null)
                            continue;
                        SetTransformPos(_transformBottomBlind[i], _bottomBlindScenePos[i], _bottomBlindScenePos[i] + _bottomStartPos, _rate);
                    }
                }
            }
            yield return null;
        }
    }

    private IEnumerator Initialize()
    {
        yield return null;

        int _defaultWindow = (int)LobbyDefaultWindow.GetDefaultWindow();
        // LWT_NONE means no window was requested. The listed objects are activated, and after half
        // a second the panels slide in, lobby music starts and any stored UI move item is sent to
        // the controller.
        if (_defaultWindow == (int)LobbyWindowType.LWT_NONE) // Normal
        {
            SetActiveObjectList();
            yield return new WaitForSeconds(0.5f);
            StartBlindIn();
            GameUtil.PlayAudio(SoundType.ST_BGM, SoundExtendData.Data._mainLobby);

            if (LobbyDefaultWindow.GetUiMoveItemBasic() != null)
            {
                _objectUiMoveController.SendMessage("SelectTarget", LobbyDefaultWindow.GetUiMoveItemBasic());
            }
        }
        else // Direct
        {
            // Direct entry skips the slide and places the panels at rest at once, which also sends
            // LobbyEnter.
            SetInPos();
            if (_objectMainWindowList[_defaultWindow - 1] != null)
            {
                _objectMainWindowList[_defaultWindow - 1].SetActive(true);
                // Special mode and the two duel history types get extra setup after their window
                // is switched on. Any other type only activates its window.
                if (_defaultWindow == (int)LobbyWindowType.LWT_SPECIAL_MODE)
                {
                    _objectMainWindowList[_defaultWindow - 1].SendMessage("SetSpecialModeWindowData");
                }
                else if ((int)LobbyWindowType.LWT_SOLO_DUEL_HISTORY == _defaultWindow)
                {
                    DuelHistoryManager.SetBattleOutToDuelMainMove(true);
                }
                else if ((int)LobbyWindowType.LWT_NEW_STAR_SOLO_DUEL_HISTORY == _defaultWindow)
                {
                    NewStarDuelHistoryManager.SetBattleOutToDuelMainMove(true);
                }
            }
            // Clears the request, so the next lobby entry takes the normal path unless a new
            // window is set first.
            LobbyDefaultWindow.SetDefaultWindow(LobbyWindowType.LWT_NONE);

            if (LobbyDefaultWindow.GetUiMoveItemBasic() != null)
            {
                // Holds SelectTarget back while IsNotChangeLevel returns true. The message is then
                // sent only if the controller exists and is active in the hierarchy.
                while(LoadingManager.IsNotChangeLevel())
                {
                    yield return null;
                }
                if (_objectUiMoveController != null && _objectUiMoveController.activeInHierarchy)
                {
                    _objectUiMoveController.SendMessage("SelectTarget", LobbyDefaultWindow.GetUiMoveItemBasic());
                }
            }
        }
    }
}
