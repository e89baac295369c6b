// The scenes of the build, made in code as the editor would make them: each builds its GameObjects
// and components and wires their public fields.
using UnityEngine;
using UnityEngine.Video;

namespace Launcher
{
    public static class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene((int)ESceneIndex.APP_PATCH, "AppPatch", BuildAppPatch);
            Engine.RegisterScene((int)ESceneIndex.GAME_TITLE, "GameTitle", BuildGameTitle);
        }

        static GameObject Node(string _name, GameObject _parent = null, bool _active = true)
        {
            GameObject _object = new GameObject(_name);
            if (_parent != null)
                _object.transform.SetParent(_parent.transform, false);
            _object.SetActive(_active);
            return _object;
        }

        static UILabel Label(string _name, GameObject _parent, string _text = "")
        {
            UILabel _label = Node(_name, _parent).AddComponent<UILabel>();
            _label.text = _text;
            return _label;
        }

        /// <summary>
        /// The message box with its OK and X buttons, and the FindObjectManager that opens it.
        /// </summary>
        static GameObject MessageBox()
        {
            GameObject _box = Node("MessageBox", null, false);
            MessageBox _messageBox = _box.AddComponent<MessageBox>();
            _messageBox._labelText = Label("Text", _box);
            _messageBox._spriteIcon = Node("Icon", _box).AddComponent<UISprite>();
            _messageBox._labelOk = Label("ButtonOk", _box, "OK");
            _messageBox._objectOk = _messageBox._labelOk.gameObject;
            _messageBox._labelX = Label("ButtonX", _box, "Cancel");
            _messageBox._objectX = _messageBox._labelX.gameObject;

            Node("FindObjectManager").AddComponent<FindObjectManager>()._objectMessageBox = _box;
            return _box;
        }

        static void BuildAppPatch()
        {
            GameObject _sound = Node("SoundManager");
            _sound.AddComponent<SoundManager>()._audioSourceBGM = _sound.AddComponent<AudioSource>();
            Node("CrashReporterManager").AddComponent<CrashReporterManager>();
            GameObject _messageBox = MessageBox();

            GameObject _scenes = Node("AppPatchScenes");
            AppPatchScenes _patchScenes = _scenes.AddComponent<AppPatchScenes>();
            _patchScenes._panal = new GameObject[] { Node("PanelLoad", _scenes), Node("PanelPatch", _scenes, false) };
            _patchScenes._connectLabel = Label("ConnectLabel", _scenes);
            _patchScenes._downLoadState = Label("DownLoadState", _scenes);
            _patchScenes._objectLoadingCircle = Node("LoadingCircle", _scenes);
            GameObject _gauge = Node("Gauge", _scenes, false);
            _patchScenes._transformGauge = _gauge.transform;
            _patchScenes._gauge = Node("GaugeBar", _gauge).AddComponent<UISprite>();
            _patchScenes._gauge.width = 24;
            _patchScenes._maxGaugeValue = 600f;
            _patchScenes._videCanvas = Node("VideoCanvas", _scenes, false);
            _patchScenes._universalMediaPlayer = Node("UniversalMediaPlayer", _patchScenes._videCanvas, false).AddComponent<UniversalMediaPlayer>();
            _patchScenes._videoPlayer = Node("VideoPlayer", _scenes).AddComponent<VideoPlayer>();

            GameObject _warning = Node("AppPatchWarningBox", null, false);
            AppPatchWarningBox _warningBox = _warning.AddComponent<AppPatchWarningBox>();
            Label("Title", _warning, "Additional data will be downloaded.");
            _warningBox._labelContentLength = Label("ContentLength", _warning);
            Label("ButtonOk", _warning, "OK");
            Label("ButtonCancel", _warning, "Cancel");

            GameObject _manager = Node("AppPatchManager");
            AppPatchManager _patchManager = _manager.AddComponent<AppPatchManager>();
            _patchManager._objectApppatchScenes = _scenes;
            _patchManager._objectMsgBox = _messageBox;
            _patchManager._objectDataWarning = _warning;
            _warningBox._objectAppPatchManager = _manager;
        }

        /// <summary>
        /// Empty until the title issue builds it.
        /// </summary>
        static void BuildGameTitle()
        {
        }
    }
}
