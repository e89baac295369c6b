/*
 * Shows the patch screen and reacts to the messages that AppPatchManager sends by method name:
 * layout switches, progress text and gauge, connection text and the spinner. The no-patch layout
 * shows only a status text. The download layout shows the gauge and plays a video, falling back to
 * a second media player on older Android. When patching ends, it restarts the music and loads the
 * title scene.
 */
using UnityEngine;
using UnityEngine.Video;

public class AppPatchScenes : MonoBehaviour
{

    public GameObject[] _panal;
    public GameObject _objectLoadingCircle;
    public Transform _transformGauge;
    public UILabel _connectLabel;
    public UILabel _downLoadState;
    public UISprite _gauge;
    public float _maxGaugeValue;

    public UniversalMediaPlayer _universalMediaPlayer;
    public GameObject _videCanvas;

    [SerializeField] private readonly string _videoFilePath = "/DownloadAni.webm";
    public VideoPlayer _videoPlayer;

    string _downListCount = string.Empty;
    string _basicText;

    private bool _notPatchEvent = false;
    /// <summary>
    /// Lowest Android API level for the VideoPlayer; below it, the other player is used.
    /// </summary>
    private readonly int _limitandroidapilevel = 21;
    private GameObject[] _objectAppPatchTipList;

    void Awake()
    {
        _connectLabel.text = AppPatchTextData.GetLocalText(13);
    }

    void OnDestroy()
    {
        StopAllCoroutines();
    }

    //파일이 없을때 or 번들로 시작 할때 아닐때
    void SetAppPatchMode(bool _isNotPatch)
    {
        // Stored so SetGauge knows which layout is showing.
        _notPatchEvent = _isNotPatch;

        if (_notPatchEvent == true)
        {
            _panal[0].SetActive(true);
            _panal[1].SetActive(false);
            _transformGauge.gameObject.SetActive(false);
            _connectLabel.text = AppPatchTextData.GetLocalText(15);

            _basicText = AppPatchTextData.GetLocalText(15);
        }
        else
        {
            _panal[0].SetActive(false);
            _panal[1].SetActive(true);
            _transformGauge.gameObject.SetActive(true);

            SoundManager.instance.StopBGM();
            _videCanvas.SetActive(false);

            // With the music stopped, the video plays from streaming assets at the current music
            // volume.
            _videoPlayer.url = Application.streamingAssetsPath + _videoFilePath;
            _videoPlayer.GetTargetAudioSource(0).volume = SoundManager.instance._audioSourceBGM.volume;
            _videoPlayer.Play();

            var sysOperation = UnityEngine.SystemInfo.operatingSystem;
            // Reads three characters after the first "-" of the OS string as an API level; a string
            // with no number there (iOS, the editor) is no old Android, so the VideoPlayer plays.
            int nStart = sysOperation.IndexOf("-") + 1;
            int nOsversion;
            // When the string has no "-", IndexOf returns -1, so reading starts at the first
            // character. For example, "19 " after the dash parses to 19, which is below 21, so the
            // fallback player is used.
            if (int.TryParse(sysOperation.Substring(nStart, 3), out nOsversion) == false)
            {
                nOsversion = _limitandroidapilevel;
            }

            if (nOsversion < _limitandroidapilevel)
            {
                _videoPlayer.Stop();
                this._videoPlayer.gameObject.SetActive(false);
                _videCanvas.SetActive(true);
                _universalMediaPlayer.gameObject.SetActive(true);
                // The other player takes a volume from 0 to 100, so a music volume of 0.8 becomes
                // 80.
                _universalMediaPlayer.Volume = SoundManager.instance._audioSourceBGM.volume * 100;
            }
            _basicText = AppPatchTextData.GetLocalText(12);
            SetGauge();
        }
    }

    //게이지
    void SetGauge(float _progress = 0.0f)
    {
        if (_notPatchEvent == true)
        {
            _downLoadState.text = string.Empty;
        }
        else
        {
            // The integer cast truncates, so progress 0.379 shows as 37%; the size text from
            // SetDownLoadStateCount leads in brackets.
            _downLoadState.text = string.Format("({0}) {1}{2}%", _downListCount, _basicText, ((int)(_progress * 100)).ToString());
        }
        // Width starts at 24; with a maximum of 500 and progress 0.5 it is 274. The width is
        // updated in both layouts.
        _gauge.width = (int)(24 + (_maxGaugeValue) * _progress);
    }

    //기본 텍스트 入力 点
    void SetBasicText(string _text)
    {
        _basicText = _text;
    }

    //현재 무슨 패치 텍스트 入力 点
    void SetConnectText(string _text)
    {
        // Prefixes the latest size text stored by SetDownLoadStateCount.
        _connectLabel.text = string.Format("({0}) {1}", _downListCount, _text);
    }

    void IsActiveLoadingCircle(bool _isActive)
    {
        // Clears the connect text whenever the spinner is toggled.
        _connectLabel.text = string.Empty;
        _objectLoadingCircle.SetActive(_isActive);
    }

    void SetDownLoadStateCount(string _count)
    {
        _downListCount = _count;
    }

    void OnCompletePatch()
    {
        SoundManager.instance.PlayBGM();
        LoadingManager.LoadLevelDirect((int)ESceneIndex.GAME_TITLE, string.Empty);
    }

    void OnApplicationPause(bool pause)
    {
        // Resumes the fallback player when the app returns from pause; the VideoPlayer is not
        // touched.
        if (pause == false && _universalMediaPlayer != null)
        {
            if (_universalMediaPlayer.gameObject.activeInHierarchy == true)
            {


                _universalMediaPlayer.Play();
            }

        }
    }
}
