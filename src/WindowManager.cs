/*
 * Keeps a stack of open lobby windows and drives the transitions between them and the lobby UI.
 * ShowWindow moves the previous top window out or, for the first window, starts a delayed
 * coroutine that hides the lobby UI and scales the window in. HideWindow removes a window and
 * either brings the new top back in or restores the lobby once none are left. The list holds each
 * window once, with the last entry as the top.
 */
using UnityEngine;
using System.Collections;

public class WindowManager : MonoBehaviour
{
    public GameObject _objectBackground;
    public GameObject _objectLobbyCreator;
    public GameObject _objectMainInfo;
    public GameObject[] _objectWindowInActiveList = null;

    // 추가되는 윈도우들을 저장해두는 리스트
    private ArrayList _backgroundWindowList = new ArrayList();

    #region System Func

    void OnDestroy()
    {
        // Ends any running show animation together with the manager.
        this.StopAllCoroutines();
    }

    #endregion

    #region Window List

    /// <summary>
    /// Moves an already listed window to the end instead of adding a second entry, so showing it
    /// again makes it the top.
    /// </summary>
    void AddWindow(GameObject _window)
    {
        foreach (GameObject _wnd in _backgroundWindowList)
        {
            if (_wnd == _window)
            {
                // The loop breaks right after removing, so the enumerator is never advanced over
                // the changed list.
                _backgroundWindowList.Remove(_wnd);
                break;
            }
        }

        _backgroundWindowList.Add(_window);
    }
    
    void RemoveWindow(GameObject _window)
    {
        foreach (GameObject _wnd in _backgroundWindowList)
		{
			if (_wnd == _window)
			{
                _backgroundWindowList.Remove(_wnd);
				break;
			}
		}
    }

    #endregion

    #region Main Logic

    void ChangeTitle(WindowManagerValue _value)
    {
        if (_objectMainInfo.activeSelf)
        {
            // This only turns the back button on; HideWindow turns it off when the last window
            // closes.
            if (_value._backButton == true)
                _objectMainInfo.SendMessage("ShowBackButton", true);

            _objectMainInfo.SendMessage("SetBackGroundType", _value._bgType);
        }
    }

    void PreShowWindowCheck(WindowManagerValue _value)
    {
        // Only a first window with a scale event starts at zero scale, which keeps it hidden
        // during the coroutine's 0.25 s wait before it scales up from 0.9.
        if (_backgroundWindowList.Count == 0 && _value._scaleEvent)
        {
            // window 에 애니메이션이 들어가있다면 초기화, window size = 0
            _value._gameObject.transform.localScale = Vector3.zero;
        }
    }

    void ShowWindow(WindowManagerValue _value)
    {
		ChangeTitle(_value);

        if (_backgroundWindowList.Count > 0)
        {
            GameObject _backUpWindow = (GameObject)_backgroundWindowList[_backgroundWindowList.Count - 1];

            // The previous top gets the window count; showing the current top again sends it
            // nothing.
            if (_backUpWindow != _value._gameObject)
                _backUpWindow.SendMessage("ScreenOut", _backgroundWindowList.Count);
        }
        else
        {
            // Only the first window runs the show event; later windows rely on the previous top's
            // ScreenOut.
            this.StopAllCoroutines();
            this.StartCoroutine("ShowWindowEvent", _value);
		}
        
        _objectBackground.SendMessage("HideLobbyBackground");
        _objectBackground.SendMessage("SetLobbyBackground", _value);

        // The window is listed after the checks above, so those checks see the list as it was
        // before this show.
        AddWindow(_value._gameObject);
    }

    void ChangeWindow(WindowManagerValue _value)
    {
        ChangeTitle(_value);
    }

    void HideWindow(GameObject _window)
    {
        RemoveWindow(_window);

        _objectBackground.SendMessage("HideLobbyBackground");
        
        if (_backgroundWindowList.Count == 0)
        {
            // Stops a pending show so it cannot hide the lobby UI after this close has restored it;
            // while windows are left open, the first window's show goes on.
            this.StopCoroutine("ShowWindowEvent");

            // Lobby Ui Active
            foreach (GameObject _windowInActive in _objectWindowInActiveList)
            {
                if (_windowInActive == null)
                    continue;

                _windowInActive.SetActive(true);
            }

            // Lobby Creator Blind
            _objectLobbyCreator.SendMessage("SetOutPos");
            _objectLobbyCreator.SendMessage("StartBlindIn");

            // MainInfo Title
            if (_objectMainInfo.activeSelf)
            {
                _objectMainInfo.SendMessage("ShowBackButton", false);
                _objectMainInfo.SendMessage("SetBackGroundType", BackgroundType.BG_LOBBY);
            }
        }
        else
        {
            // The new top window is told to come back on screen.
            GameObject _current = (GameObject)_backgroundWindowList[_backgroundWindowList.Count - 1];
            if (_current)
                _current.SendMessage("ScreenIn");
        }
    }

    void HideMainfo()
    {
        if (_objectMainInfo.activeSelf)
            _objectMainInfo.SendMessage("SetOutPos");
    }

    #endregion

    #region etc Func
    
    IEnumerator ShowWindowEvent(WindowManagerValue _value)
	{
        yield return new WaitForSeconds(0.25f);

        // Lobby Ui In Active
        foreach (GameObject _windowInActive in _objectWindowInActiveList)
        {
            if (_windowInActive == null)
                continue;

            _windowInActive.SetActive(false);
        }

        if (_value._scaleEvent == false)
            yield break;

        float _seconds = 0.3f;
        float _currentTime = 0f;
        Transform _transform = _value._gameObject.transform;
        Vector3 _startScale = new Vector3(0.9f, 0.9f, 0.9f);
        while (true)
        {
            _currentTime += Time.deltaTime;
            if (_currentTime >= _seconds)
            {
                _transform.localScale = Vector3.one;
                break;
            }

            // A quarter sine eases the scale from 0.9 to 1 over 0.3 s; at 0.15 s the factor is sin
            // 45°, about 0.707, giving a scale of about 0.971.
            float _sinVal = Mathf.Sin(_currentTime / _seconds * 90f * Mathf.Deg2Rad);
            _transform.localScale = _startScale + (Vector3.one - _startScale) * _sinVal;

            yield return null;
        }

        yield break;
    }

    #endregion
}
