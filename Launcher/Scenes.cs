// The scenes of the build, made in code as the editor would make them: each builds its GameObjects
// and components and wires their public fields.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Video;

namespace Launcher
{
    /// <summary>
    /// Static scene builders for the launcher. Register hands Engine one builder per scene index.
    /// Every builder goes through the shared helpers below (Node, Label, MessageBox, Root,
    /// HeldPrefab, Reachable), so each GameObject gets its name, parent and active state the same
    /// way. Builders that reach other objects by name depend on the order in which they run.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Each builder is passed as a method group and is not invoked here, so Register itself
        /// builds nothing. A scene's objects appear only when Engine calls the delegate stored for
        /// that index.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterScene((int)ESceneIndex.APP_PATCH, "AppPatch", BuildAppPatch);
            Engine.RegisterScene((int)ESceneIndex.GAME_TITLE, "GameTitle", BuildGameTitle);
            Engine.RegisterScene((int)ESceneIndex.GAME_LOBBY, "GameLobby", BuildGameLobby);
            // Three indices come from ESceneIndex and the battle view uses the literal 7. Each
            // index is paired with the scene name written beside it.
            Engine.RegisterScene(7, "BattleView", BuildBattleView);
        }

        /// <summary>
        /// With no parent the object stays at the scene root. With a parent, SetParent(..., false)
        /// leaves the new object's local position, rotation and scale at their defaults instead of
        /// keeping a world pose, so callers set localPosition afterwards when they need one.
        /// </summary>
        static GameObject Node(string _name, GameObject _parent = null, bool _active = true)
        {
            GameObject _object = new GameObject(_name);
            if (_parent != null)
                _object.transform.SetParent(_parent.transform, false);
            // The active flag is applied after parenting, so an object made active under an
            // inactive parent is still inactive in the hierarchy. Components added to a node
            // switched off here run Awake only when it becomes active in the hierarchy.
            _object.SetActive(_active);
            return _object;
        }

        static UILabel Label(string _name, GameObject _parent, string _text = "")
        {
            // The label's node is always created active, because Node is called with its default
            // flag. Callers that want it hidden switch it off afterwards, and by then the UILabel
            // has already been added to an active object.
            UILabel _label = Node(_name, _parent).AddComponent<UILabel>();
            // The empty default leaves the label blank until a script writes to it; many labels
            // built here are only given text at run time.
            _label.text = _text;
            return _label;
        }

        /// <summary>
        /// The message box with its OK and X buttons, and the FindObjectManager that opens it.
        /// </summary>
        static GameObject MessageBox()
        {
            // The box is built inactive and is never activated here. Its children are left
            // active-self, so they show as soon as the box itself is switched on.
            GameObject _box = Node("MessageBox", null, false);
            MessageBox _messageBox = _box.AddComponent<MessageBox>();
            _messageBox._labelText = Label("Text", _box);
            _messageBox._spriteIcon = Node("Icon", _box).AddComponent<UISprite>();
            // OK and X are each a single object: the label field and the object field of a button
            // refer to the same GameObject. Hiding _objectOk therefore also hides _labelOk, and
            // the same holds for X.
            _messageBox._labelOk = Label("ButtonOk", _box, "OK");
            _messageBox._objectOk = _messageBox._labelOk.gameObject;
            _messageBox._labelX = Label("ButtonX", _box, "Cancel");
            _messageBox._objectX = _messageBox._labelX.gameObject;

            // FindObjectManager is created active at the scene root so that GameObject.Find, which
            // only sees active objects, can reach it from Reachable, ArenaWindows and
            // CampaignWindows. Every scene builder therefore calls MessageBox before any of those.
            // The manager's message box field is the inactive box built just above.
            Node("FindObjectManager").AddComponent<FindObjectManager>()._objectMessageBox = _box;
            // The box is returned so BuildAppPatch can hand it to AppPatchManager; the other
            // scenes drop the return value and keep the call for its side effects.
            return _box;
        }

        static void BuildAppPatch()
        {
            // The patch scene is built in dependency order: shared managers and the message box
            // first, then the patch screens, the download warning and analytics, and
            // AppPatchManager last, once everything it refers to exists.
            GameObject _sound = Node("SoundManager");
            // The receiver's AddComponent runs before the AudioSource's, and the node is active,
            // so SoundManager's Awake runs inside the first AddComponent. The BGM source is
            // assigned only after that, so it is in place by Start but not during Awake.
            _sound.AddComponent<SoundManager>()._audioSourceBGM = _sound.AddComponent<AudioSource>();
            Node("CrashReporterManager").AddComponent<CrashReporterManager>();
            GameObject _messageBox = MessageBox();

            GameObject _scenes = Node("AppPatchScenes");
            AppPatchScenes _patchScenes = _scenes.AddComponent<AppPatchScenes>();
            // Index 0 holds the loading panel, active, and index 1 the patch panel, inactive. The
            // active flags, not the array order, decide which panel shows first.
            _patchScenes._panal = new GameObject[] { Node("PanelLoad", _scenes), Node("PanelPatch", _scenes, false) };
            _patchScenes._connectLabel = Label("ConnectLabel", _scenes);
            _patchScenes._downLoadState = Label("DownLoadState", _scenes);
            _patchScenes._objectLoadingCircle = Node("LoadingCircle", _scenes);
            // The gauge parent starts hidden and _transformGauge is its Transform, while _gauge is
            // the bar sprite inside it. The bar is active-self, so it appears as soon as its
            // parent is shown. The bar starts 24 wide, and _maxGaugeValue is 600.
            GameObject _gauge = Node("Gauge", _scenes, false);
            _patchScenes._transformGauge = _gauge.transform;
            _patchScenes._gauge = Node("GaugeBar", _gauge).AddComponent<UISprite>();
            _patchScenes._gauge.width = 24;
            _patchScenes._maxGaugeValue = 600f;
            // The video canvas and the media player node inside it are both inactive, so the
            // player's component waits until both are switched on. The VideoPlayer sits on an
            // active node and wakes at once.
            _patchScenes._videCanvas = Node("VideoCanvas", _scenes, false);
            _patchScenes._universalMediaPlayer = Node("UniversalMediaPlayer", _patchScenes._videCanvas, false).AddComponent<UniversalMediaPlayer>();
            _patchScenes._videoPlayer = Node("VideoPlayer", _scenes).AddComponent<VideoPlayer>();

            GameObject _warning = Node("AppPatchWarningBox", null, false);
            AppPatchWarningBox _warningBox = _warning.AddComponent<AppPatchWarningBox>();
            // The warning's title and its two button labels are plain children with no script
            // reference; only ContentLength is stored in a field.
            Label("Title", _warning, "Additional data will be downloaded.");
            _warningBox._labelContentLength = Label("ContentLength", _warning);
            Label("ButtonOk", _warning, "OK");
            Label("ButtonCancel", _warning, "Cancel");

            // The analytics manager is built inactive, so its Awake runs only when it is switched
            // on below. By then _googleAnalyticsPrefab is set and carries its GoogleAnalyticsV3
            // component. The GAv3 node is active-self but sits under the inactive Prefabs holder,
            // so nothing on it runs in place.
            GameObject _analytics = Node("GoogleAnalyticsManager", null, false);
            _analytics.AddComponent<GoogleAnalyticsManager>()._googleAnalyticsPrefab = Node("GAv3", Node("Prefabs", null, false));
            // GetComponent fetches the manager added on the line above, because that
            // AddComponent's result was used only for the assignment.
            _analytics.GetComponent<GoogleAnalyticsManager>()._googleAnalyticsPrefab.AddComponent<GoogleAnalyticsV3>();
            // From this point the manager wakes with its prefab field already set.
            _analytics.SetActive(true);

            // AppPatchManager comes last because it receives the patch scenes, the message box and
            // the data warning, all of which must already exist. Its node is active, so its Awake
            // runs before these three fields are assigned.
            GameObject _manager = Node("AppPatchManager");
            AppPatchManager _patchManager = _manager.AddComponent<AppPatchManager>();
            _patchManager._objectApppatchScenes = _scenes;
            _patchManager._objectMsgBox = _messageBox;
            _patchManager._objectDataWarning = _warning;
            // The warning box gets the manager's node back, which completes the two-way link
            // between them.
            _warningBox._objectAppPatchManager = _manager;
        }

        static GameObject LoginButton(string _name, PlatformLoginType _loginType, string _text)
        {
            // Each login button is a root-level label with no parent.
            UILabel _label = Label(_name, null, _text);
            // The node is hidden before PlatformLoginButton is added, so that component does not
            // wake until the node is activated, and _loginType is already set by then.
            _label.gameObject.SetActive(false);
            _label.gameObject.AddComponent<PlatformLoginButton>()._loginType = _loginType;
            return _label.gameObject;
        }

        /// <summary>
        /// The title: LoginInterface with its update prompt, permission notice and login buttons.
        /// </summary>
        static void BuildGameTitle()
        {
            // The plugin manager's node is created active first, so its component wakes before
            // anything else in the title scene.
            Node("PluginManager").AddComponent<BrowndustPluginManager>();
            // The returned box is not kept. The call is still needed because it creates the
            // message box and the FindObjectManager node that holds it.
            MessageBox();

            // LoginInterface is created first, on an active node, so the version window below can
            // be pointed back at it. Its Awake runs before any of its fields are set.
            GameObject _login = Node("LoginInterface");
            LoginInterface _loginInterface = _login.AddComponent<LoginInterface>();

            GameObject _version = Node("AppVersionWarningWindow", null, false);
            AppVersionWarningWindow _versionWindow = _version.AddComponent<AppVersionWarningWindow>();
            _versionWindow._objectLoginInterface = _login;
            _versionWindow._labelText = Label("Text", _version);
            // The version window has three buttons: big OK, OK and X. For each, the label field
            // and the object field are one label's GameObject.
            _versionWindow._labelBigOK = Label("ButtonBigOk", _version);
            _versionWindow._objectBigOK = _versionWindow._labelBigOK.gameObject;
            _versionWindow._labelOK = Label("ButtonOk", _version);
            _versionWindow._objectOK = _versionWindow._labelOK.gameObject;
            _versionWindow._labeX = Label("ButtonX", _version);
            _versionWindow._objectX = _versionWindow._labeX.gameObject;

            // Only the storage section starts visible; the account and audio sections are built
            // inactive.
            GameObject _notice = Node("AndroidPermissionNotiWindow", null, false);
            AndroidPermissionNotiWindow _noticeWindow = _notice.AddComponent<AndroidPermissionNotiWindow>();
            _noticeWindow._objectSTORAGE = Node("Storage", _notice);
            _noticeWindow._storygeTitle = Label("StorageTitle", _noticeWindow._objectSTORAGE);
            _noticeWindow._storygeText = Label("StorageText", _noticeWindow._objectSTORAGE);
            _noticeWindow._objectACCOUNT = Node("Account", _notice, false);
            // The account labels go into the _addressBook fields and the audio labels into the
            // _camera fields, so the pairing here follows the section each label is built in, not
            // the field names.
            _noticeWindow._addressBookTitle = Label("AccountTitle", _noticeWindow._objectACCOUNT);
            _noticeWindow._addressBookText = Label("AccountText", _noticeWindow._objectACCOUNT);
            _noticeWindow._objectAUDIO = Node("Audio", _notice, false);
            _noticeWindow._cameraTitle = Label("AudioTitle", _noticeWindow._objectAUDIO);
            _noticeWindow._cameraText = Label("AudioText", _noticeWindow._objectAUDIO);

            // The guest warning and permission request windows are bare inactive nodes with no
            // script. The version and permission notice windows are the ones built above.
            _loginInterface._objectGuestWarningWindow = Node("GuestWarningWindow", null, false);
            _loginInterface._objectAppVersionWarningWindow = _version;
            _loginInterface._objectRequestPermissionWindow = Node("RequestPermissionWindow", null, false);
            _loginInterface._objectAppPermissionNotiWindow = _notice;
            // All four login buttons are built hidden, one for each PlatformLoginType, with the
            // third argument as the label's text.
            _loginInterface._objectFaceBookLoginButton = LoginButton("FaceBookLoginButton", PlatformLoginType.FACEBOOK, "Facebook");
            _loginInterface._objectGoogleLoginButton = LoginButton("GoogleLoginButton", PlatformLoginType.GOOGLE, "Google");
            _loginInterface._objectGameCenterLoginButton = LoginButton("GameCenterLoginButton", PlatformLoginType.GAMECENTER, "Game Center");
            _loginInterface._objectGuestLoginButton = LoginButton("GuestLoginButton", PlatformLoginType.GUEST, "Guest");
        }

        static Transform Blind(string _name, GameObject _parent, Vector3 _position, string _text)
        {
            // The label is made under the given parent and then moved to the given local position.
            // Returning the Transform lets the lobby place it straight into the one-element
            // Transform arrays that LobbyCreator takes.
            UILabel _label = Label(_name, _parent, _text);
            _label.transform.localPosition = _position;
            return _label.transform;
        }

        static GameObject MainWindow(string _name, GameObject _windowManager, string _text, int _depth)
        {
            // Every lobby main window has this shell: an inactive root with WindowDepth and
            // LobbyMainWindow, and an active Contents child holding a Title label. The root stays
            // hidden until an open button activates it.
            GameObject _window = Node(_name, null, false);
            // Each call site passes a different depth, from 10 to 110 in steps of 10.
            _window.AddComponent<WindowDepth>()._penelDepth = _depth;
            LobbyMainWindow _mainWindow = _window.AddComponent<LobbyMainWindow>();
            _mainWindow._objectWindowManager = _windowManager;
            // Callers add their widgets under _objectContents, reached through
            // GetComponent<LobbyMainWindow>(). SettingWindow finds the Title label again with
            // transform.Find("Title"), so the names Contents' child is given here must stay as
            // they are.
            _mainWindow._objectContents = Node("Contents", _window);
            Label("Title", _mainWindow._objectContents, _text);
            return _window;
        }

        static void OpenButton(string _name, GameObject _parent, string _text, GameObject _window)
        {
            // The _parent parameter is reused to hold the new button's node. The caller's variable
            // is unaffected, because the reference is passed by value.
            _parent = Label(_name, _parent, _text).gameObject;
            // NGUI's UIButtonActivate sets its target's active state to its state field on click,
            // and that field defaults to true, so a tap shows the window. The arena's AI modal
            // sets state to false on its close button so the same component hides the window
            // instead.
            _parent.AddComponent<UIButtonActivate>().target = _window;
        }

        /// <summary>
        /// The lobby: LobbyCreator with its four panel groups and main windows, the title bar, and
        /// WindowManager over them.
        /// </summary>
        static void BuildGameLobby()
        {
            // MessageBox must come first. It creates the FindObjectManager that Reachable,
            // ArenaWindows and CampaignWindows look up with GameObject.Find.
            MessageBox();

            GameObject _mainInfo = Node("MainInfo");
            // MainInfo sits 320 up at the scene root.
            _mainInfo.transform.localPosition = new Vector3(0f, 320f, 0f);
            LobbyMainInfo _lobbyMainInfo = _mainInfo.AddComponent<LobbyMainInfo>();
            _lobbyMainInfo._labelTitle = Label("Title", _mainInfo, "Lobby");
            // The title list has a single entry, matching the title label's initial text.
            _lobbyMainInfo._titleList = new string[] { "Lobby" };
            _lobbyMainInfo._objectBackButton = Label("BackButton", _mainInfo, "Back").gameObject;
            // The back button is hidden from the start. _outOffset below is 200 up.
            _lobbyMainInfo._objectBackButton.SetActive(false);
            _lobbyMainInfo._outOffset = new Vector3(0f, 200f, 0f);

            // The WindowManager node exists now, but its component is added only after the main
            // windows are made. Those windows store the node, not the component, so the order is
            // safe.
            GameObject _windowManager = Node("WindowManager");
            GameObject _lobbyUI = Node("LobbyUI");
            GameObject _creator = Node("LobbyCreator");
            LobbyCreator _lobbyCreator = _creator.AddComponent<LobbyCreator>();
            // Each blind is a single label under LobbyUI: top at y 260, left at x -560, right at x
            // 560 and bottom at y -300. Each is wrapped in a one-element array.
            _lobbyCreator._transformTopBlind = new Transform[] { Blind("TopBlind", _lobbyUI, new Vector3(0f, 260f, 0f), "Mail  Missions  Settings") };
            _lobbyCreator._transformLeftBlind = new Transform[] { Blind("LeftBlind", _lobbyUI, new Vector3(-560f, 0f, 0f), "Events") };
            _lobbyCreator._transformRightBlind = new Transform[] { Blind("RightBlind", _lobbyUI, new Vector3(560f, 0f, 0f), "Arena") };
            // The bottom blind has no text. It is the parent of the Special modes, Duel history,
            // Items, Campaign and Story open buttons.
            GameObject _bottom = Blind("BottomBlind", _lobbyUI, new Vector3(0f, -300f, 0f), "").gameObject;
            _lobbyCreator._transformBottomBlind = new Transform[] { _bottom.transform };
            // Each start position is an offset along its blind's own side: 200 up for the top, 300
            // left, 300 right and 200 down for the bottom.
            _lobbyCreator._topStartPos = new Vector3(0f, 200f, 0f);
            _lobbyCreator._leftStartPos = new Vector3(-300f, 0f, 0f);
            _lobbyCreator._rightStartPos = new Vector3(300f, 0f, 0f);
            _lobbyCreator._bottomStartPos = new Vector3(0f, -200f, 0f);
            // The notice label is the only entry of _objectActiveList.
            _lobbyCreator._objectActiveList = new GameObject[] { Label("Notice", _lobbyUI, "Welcome back").gameObject };
            // GameObjectTouchDisable is added while the label is still active, so it wakes at
            // once; the label is hidden on the next line.
            _lobbyCreator._objectActiveList[0].AddComponent<GameObjectTouchDisable>();
            _lobbyCreator._objectActiveList[0].SetActive(false);
            _lobbyCreator._objectMainInfo = _mainInfo;
            // The move controller starts as an empty active node. CampaignWindows adds its
            // UIMoveController later, so LobbyCreator holds this node before the node has that
            // script.
            _lobbyCreator._objectUiMoveController = Node("UIMoveController");
            // The three lobby main windows take depths 10, 20 and 30. Index 0, the special modes
            // window, also hosts the new star duel and background battle widgets. Index 1 gets the
            // Duel history button, and index 2 gets no open button here.
            _lobbyCreator._objectMainWindowList = new GameObject[]
            {
                MainWindow("SpecialModeWindow", _windowManager, "Special modes", 10),
                MainWindow("SoloDuelHistoryWindow", _windowManager, "Duel history", 20),
                MainWindow("NewStarSoloDuelHistoryWindow", _windowManager, "New star duel history", 30),
            };
            OpenButton("SpecialModeButton", _bottom, "Special modes", _lobbyCreator._objectMainWindowList[0]);
            OpenButton("DuelHistoryButton", _bottom, "Duel history", _lobbyCreator._objectMainWindowList[1]);

            // WindowManager's list of objects to deactivate holds only LobbyUI, the parent of
            // every blind.
            WindowManager _manager = _windowManager.AddComponent<WindowManager>();
            _manager._objectBackground = Node("LobbyBackground");
            _manager._objectLobbyCreator = _creator;
            _manager._objectMainInfo = _mainInfo;
            _manager._objectWindowInActiveList = new GameObject[] { _lobbyUI };

            GameObject _effect = Node("LobbyEffect");
            // The effect's speed vector is (0, 0, 30), so it turns about the z axis only.
            _effect.AddComponent<GameObjectRotate>()._rotateSpeed = new Vector3(0f, 0f, 30f);
            // These calls must run in this order because later builders look up earlier ones'
            // nodes by name. ArenaWindows makes LargeTalkWindow and ArenaWindow, which
            // CampaignWindows, ChatWindows and CampaignSpinoffWindows read through Root.
            // CampaignWindows makes CampaignWindow for ChatWindows. Running a reader before its
            // maker leaves a null field or throws a NullReferenceException.
            ArenaWindows(_lobbyCreator._transformRightBlind[0].gameObject, _windowManager);
            // CharWindows takes no arguments and reads nothing that the other builders make.
            CharWindows();

            SettingWindow(_lobbyCreator._transformTopBlind[0].gameObject, _windowManager);
            ArchivesWindow(_bottom, _windowManager);
            CampaignWindows(_bottom, _windowManager, _lobbyCreator._objectUiMoveController);
            // StoryModeWindows makes StoryModeWindow and its SpinoffTab label, which
            // SpinoffTalkBookWindows finds later, so it must run before that builder.
            StoryModeWindows(_bottom, _windowManager);
            ChatWindows(_lobbyCreator._transformLeftBlind[0].gameObject);
            NewStarDuelWindows(_lobbyCreator._objectMainWindowList[0]);
            SixDevilStarWindow();
            MileageHelpWindow(_lobbyCreator._transformLeftBlind[0].gameObject);
            CampaignSpinoffWindows(_lobbyCreator._transformRightBlind[0].gameObject, _windowManager);
            SpinoffTalkBookWindows();
            LobbyFestivalTutorialAndBackgroundWindows(_lobbyCreator._objectMainWindowList[0]);

            // The announce box is not returned; no builder keeps a reference to it.
            AnnounceBox();

            GameObject _promotion = Node("PromotionInfoPopup", null, false);
            // Only the goods name label is wired. The OK label below is a plain child.
            _promotion.AddComponent<PromotionInfoPopup>()._labelGoodsName = Label("GoodsName", _promotion);
            Label("ButtonOk", _promotion, "OK");
            // The popup is added to FindObjectManager's list after every window that the
            // sub-builders above made reachable.
            Reachable(_promotion);
        }

        /// <summary>
        /// The announcement bar: a point sprite beside the text, in a window that grows with it.
        /// </summary>
        static void AnnounceBox()
        {
            // The box starts inactive, and its component is wired only to the box's own parts.
            GameObject _box = Node("AnnounceBox", null, false);
            AnnounceBox _announceBox = _box.AddComponent<AnnounceBox>();
            // The window sprite is on the box node itself, next to AnnounceBox, and the box starts
            // with _windowHeight at 60.
            _announceBox._spriteWindow = _box.AddComponent<UISprite>();
            _announceBox._windowHeight = 60;
            _announceBox._labelText = Label("Text", _box);
            // The text is 400 wide and the point sprite 30 wide. Each widget's Transform is cached
            // in its own field and refers to the same object as the widget.
            _announceBox._labelText.width = 400;
            _announceBox._transformText = _announceBox._labelText.transform;
            _announceBox._spritePoint = Node("Point", _box).AddComponent<UISprite>();
            _announceBox._spritePoint.width = 30;
            _announceBox._transformPoint = _announceBox._spritePoint.transform;
        }

        /// <summary>
        /// Lets scripts reach the window by name through FindObjectManager.GetObject.
        /// </summary>
        static void Reachable(GameObject _window)
        {
            // GameObject.Find sees only active objects, so this depends on the active
            // FindObjectManager node that MessageBox made. Without it Find returns null and
            // GetComponent throws.
            FindObjectManager _manager = GameObject.Find("FindObjectManager").GetComponent<FindObjectManager>();
            // The array is rebuilt on every call: copied into a list, the window appended, then
            // turned back into an array. Entries keep the order of the calls, so [A, B] plus C
            // gives [A, B, C], and a window passed twice appears twice. The List constructor
            // throws on a null collection, so _objectList must already be an array, even an empty
            // one.
            _manager._objectList = new List<GameObject>(_manager._objectList) { _window }.ToArray();
        }

        /// <summary>
        /// The item archive, opened from the bottom blind, whose nickname ticket opens the nickname
        /// change. The archive's own script is not in the build: it stands for the screen that
        /// sends the ticket's inventory index, which a typed line gives.
        /// </summary>
        static void ArchivesWindow(GameObject _bottom, GameObject _windowManager)
        {
            // The items window is a main window at depth 70, opened from the bottom blind's Items
            // button.
            GameObject _archives = MainWindow("ArchivesWindow", _windowManager, "Items", 70);
            OpenButton("InventoryButton", _bottom, "Items", _archives);

            // The nickname window is another main window, at depth 80, with ChangeNickName on its
            // root beside LobbyMainWindow.
            GameObject _window = MainWindow("ChangeNickName", _windowManager, "Change nickname", 80);
            ChangeNickName _changeNickName = _window.AddComponent<ChangeNickName>();
            GameObject _contents = _window.GetComponent<LobbyMainWindow>()._objectContents;
            // ChangeNickName receives the items window's root, not that window's contents.
            _changeNickName._objectArchivesContain = _archives;
            _changeNickName._labelTitle = Label("ItemName", _contents);
            _changeNickName._inputScript = Node("NickNameInput", _contents).AddComponent<UIInput>();
            // The UIInput's display label is a child of the input node itself.
            _changeNickName._inputScript.label = Label("InputLabel", _changeNickName._inputScript.gameObject);
            // The EventDelegate names OnChange as a string and resolves it on ChangeNickName at
            // run time, so renaming that method breaks the binding without a compile error.
            _changeNickName._inputScript.onChange.Add(new EventDelegate(_changeNickName, "OnChange"));
            // The OK label has no script or field; it is only a child of the contents.
            Label("ButtonOk", _contents, "OK");
            // The Change nickname button goes inside the items window's contents, so it can only
            // be tapped while that window is open.
            OpenButton("ChangeNickNameButton", _archives.GetComponent<LobbyMainWindow>()._objectContents, "Change nickname", _window);
        }

        static PlatformGearingData GearingData(PlatformLoginType _type, GameObject _button, GameObject _gearingWindow)
        {
            // Each call returns a new PlatformGearingData, so the link button and the connect
            // button of one platform each hold their own object. Both carry the same gearing
            // window, while _objectTarget is each button's own node.
            PlatformGearingData _data = new PlatformGearingData();
            _data._type = _type;
            _data._objectTarget = _button;
            _data._objectGearingWindow = _gearingWindow;
            return _data;
        }

        /// <summary>
        /// The settings window, opened from the top blind, with its account link buttons, and the
        /// gearing window that a link to an account kept for another member opens. The settings
        /// window's own script is not in the build, so the buttons' UpdateSettingContain and
        /// UpdateGloablState go unanswered.
        /// </summary>
        static void SettingWindow(GameObject _topBlind, GameObject _windowManager)
        {
            // The gearing window is built before the settings buttons because each button's data
            // stores it.
            GameObject _gearing = MainWindow("AccountGearingWindow", _windowManager, "Link account", 60);
            AccountGearingWindow _gearingWindow = _gearing.AddComponent<AccountGearingWindow>();
            GameObject _contents = _gearing.GetComponent<LobbyMainWindow>()._objectContents;
            // This finds the Title label that MainWindow placed under Contents. If that child were
            // renamed, Find would return null and GetComponent would throw.
            _gearingWindow._labelTitle = _contents.transform.Find("Title").GetComponent<UILabel>();
            _gearingWindow._gearingWorrningInfo = Label("Warning", _contents);
            _gearingWindow._labelPrevText = Label("PrevText", _contents);
            _gearingWindow._labelPrevInfo = Label("PrevInfo", _contents);
            _gearingWindow._lableCurrentText = Label("CurrentText", _contents);
            _gearingWindow._labelCurrentInfo = Label("CurrentInfo", _contents);
            // The window stores two colours: full red, and a yellow with green at 0.9 and no blue.
            _gearingWindow._colorRed = new Color(1f, 0f, 0f);
            _gearingWindow._colorYellow = new Color(1f, 0.9f, 0f);
            Label("ButtonOk", _contents, "OK");
            Label("ButtonClose", _contents, "Close");

            // The settings window sits at depth 50 and is opened from the top blind.
            GameObject _setting = MainWindow("SettingWindow", _windowManager, "Settings", 50);
            OpenButton("SettingButton", _topBlind, "Settings", _setting);
            GameObject _settingContents = _setting.GetComponent<LobbyMainWindow>()._objectContents;
            // Only GOOGLE and FACEBOOK are iterated, so the name below maps GOOGLE to "Google" and
            // every other type to "Facebook". A third type added to this array would also get the
            // Facebook name.
            foreach (PlatformLoginType _type in new PlatformLoginType[] { PlatformLoginType.GOOGLE, PlatformLoginType.FACEBOOK })
            {
                string _name = _type == PlatformLoginType.GOOGLE ? "Google" : "Facebook";
                // Node names and texts come from the platform word. For GOOGLE this gives
                // GoogleGearingButton labelled "Link Google", and below it GoogleConnectButton
                // labelled "Connect Google".
                GameObject _button = Label(_name + "GearingButton", _settingContents, "Link " + _name).gameObject;
                PlatformGearingButton _gearingButton = _button.AddComponent<PlatformGearingButton>();
                _gearingButton._data = GearingData(_type, _button, _gearing);
                // The link button and the connect button of a platform both get the settings
                // window as their parent window.
                _gearingButton._objectParentWindow = _setting;

                // The _button variable is reused for the connect button, so the link button stays
                // reachable only through its component's data.
                _button = Label(_name + "ConnectButton", _settingContents, "Connect " + _name).gameObject;
                PlatformConnectButton _connectButton = _button.AddComponent<PlatformConnectButton>();
                _connectButton._data = GearingData(_type, _button, _gearing);
                _connectButton._objectParentWindow = _setting;
            }
        }

        static GameObject MessageButton(string _name, GameObject _parent, string _text, GameObject _target, string _functionName)
        {
            // This creates a label and turns it into a button that sends _functionName to _target.
            // The node is returned so callers can store it or add more components.
            GameObject _button = Label(_name, _parent, _text).gameObject;
            ButtonMessage(_button, _target, _functionName);
            return _button;
        }

        /// <summary>
        /// Has a tap on the button send the function's name to the target.
        /// </summary>
        static void ButtonMessage(GameObject _button, GameObject _target, string _functionName)
        {
            // UIButtonMessage calls the named method on the target by message, so the name is
            // matched only at run time, not by the compiler. Many callers set the target to the
            // button's own node, or to the prefab root the button lives in.
            UIButtonMessage _message = _button.AddComponent<UIButtonMessage>();
            _message.target = _target;
            _message.functionName = _functionName;
        }

        static GameObject TextNode(string _name, GameObject _parent, bool _active = true)
        {
            // Unlike SpriteNode, this adds the label and LabelText while the node is active and
            // only then applies _active. So when _active is false, both components have already
            // run Awake before the node is hidden.
            GameObject _object = Label(_name, _parent).gameObject;
            _object.AddComponent<LabelText>();
            _object.SetActive(_active);
            return _object;
        }

        /// <summary>
        /// A char icon prefab: the character's sprite, type, name and level.
        /// </summary>
        static GameObject CharIconPrefab(string _path)
        {
            // The node's name is the path's last part, so "Prefabs/Icon/CharIcon" makes a node
            // called CharIcon.
            GameObject _charIcon = HeldPrefab(_path);
            CharIcon _char = _charIcon.AddComponent<CharIcon>();
            // The character sprite sits on the prefab root, next to CharIcon. The type sprite is
            // on a child.
            _char._spriteChar = _charIcon.AddComponent<UISprite>();
            _char._spriteType = Node("Type", _charIcon).AddComponent<UISprite>();
            _char._labelName = Label("Name", _charIcon);
            // The level is stored as the label's GameObject, so the whole object can be shown or
            // hidden.
            _char._objectLevel = Label("Level", _charIcon).gameObject;
            // The root is returned so the spin-off can add a Collider to its CharSimpleIcon copy.
            return _charIcon;
        }

        /// <summary>
        /// The currency icon prefab: the currency's sprite and count.
        /// </summary>
        static void CurrencyIconPrefab()
        {
            GameObject _currencyIcon = HeldPrefab("Prefabs/Icon/CurrencyIcon");
            CurrencyIcon _currency = _currencyIcon.AddComponent<CurrencyIcon>();
            // The currency sprite is on the prefab root and the count label is a child.
            _currency._spriteIcon = _currencyIcon.AddComponent<UISprite>();
            _currency._labelCount = Label("Count", _currencyIcon);
        }

        /// <summary>
        /// The item icon prefab with its count, and the equipment and soul item icon prefabs.
        /// </summary>
        static void ItemIconPrefabs()
        {
            GameObject _itemIcon = HeldPrefab("Prefabs/Icon/ItemIcon");
            // Only ItemIcon gets a script. EquipIcon and SoulItemIcon are registered as bare held
            // nodes named after their paths.
            _itemIcon.AddComponent<ItemIcon>()._labelCount = Label("Count", _itemIcon);
            HeldPrefab("Prefabs/Icon/EquipIcon");
            HeldPrefab("Prefabs/Icon/SoulItemIcon");
        }

        /// <summary>
        /// The prefabs that the arena's lists instantiate: an AI list row with its char and currency
        /// icons, and the tier up effect. They wait under an inactive holder, so only their copies run.
        /// </summary>
        static void ArenaPrefabs()
        {
            // The char and currency icon prefabs are registered before the arena builds anything
            // else.
            CharIconPrefab("Prefabs/Icon/CharIcon");
            CurrencyIconPrefab();

            GameObject _row = HeldPrefab("Prefabs/ArenaGUI/ArenaAIListItem");
            ArenaAiGridItem _item = _row.AddComponent<ArenaAiGridItem>();
            _item._labelAiName = Label("Name", _row);
            _item._labelTierName = Label("Tier", _row);
            _item._labelRaiting = Label("Rating", _row);
            _item._objectTierIcon = SpriteNode("TierIcon", _row);
            _item._tierSort = Node("TierSort", _row);
            // The battle button sends OnClickBattle to its own row, so the row's script receives
            // the tap for its own entry.
            _item._objectButton = MessageButton("BattleButton", _row, "Battle", _row, "OnClickBattle");
            // Besides its label, the battle button carries LabelText, a UISprite and a
            // SpriteChanger.
            _item._objectButton.AddComponent<LabelText>();
            _item._objectButton.AddComponent<UISprite>();
            _item._objectButton.AddComponent<SpriteChanger>();
            // RatingLock is an active text node inside the row.
            _item._objectCoution = TextNode("RatingLock", _row);

            // The level-up effect is registered as an empty held node with no component.
            HeldPrefab("Prefabs/Effect/levelup_eff");
        }

        /// <summary>
        /// The arena: the Arena button on the lobby's right blind opens ArenaWindow, with its story
        /// talk, tier up, tournament reward, card viewer, usable character, reward list and AI list
        /// windows; the FindObjectManager reaches the tier up window, the matching window and the
        /// viewer.
        /// </summary>
        static void ArenaWindows(GameObject _rightBlind, GameObject _windowManager)
        {
            ArenaPrefabs();
            // The inventory check manager sits on an active root node, so it wakes as soon as it
            // is added.
            Node("InventoryMaxCheckManager").AddComponent<InventoryMaxCheckManager>();

            // The arena is a main window at depth 40, opened by the Enter button on the right
            // blind.
            GameObject _window = MainWindow("ArenaWindow", _windowManager, "Arena", 40);
            ArenaWindow _arena = _window.AddComponent<ArenaWindow>();
            GameObject _contents = _window.GetComponent<LobbyMainWindow>()._objectContents;
            OpenButton("ArenaButton", _rightBlind, "Enter", _window);

            // LargeTalkWindow is created here at the root and inactive. CampaignWindows and
            // CampaignSpinoffWindows find it later by this exact name through Root, because
            // GameObject.Find skips inactive objects.
            GameObject _talk = Node("LargeTalkWindow", null, false);
            LargeTalkWindow _talkWindow = _talk.AddComponent<LargeTalkWindow>();
            _talkWindow._labelName = Label("Name", _talk);
            _talkWindow._labelText = Label("Text", _talk);
            _arena._objectLargeTalkWindow = _talk;

            // The tier-up window is an inactive root with a tier icon sprite and a message label.
            GameObject _tierUp = Node("ArenaTierUpWindow", null, false);
            ArenaTierUpWindow _tierUpWindow = _tierUp.AddComponent<ArenaTierUpWindow>();
            _tierUpWindow._objectTierIcon = SpriteNode("TierIcon", _tierUp);
            _tierUpWindow._labelMent = Label("Ment", _tierUp);

            // The cheer reward window is an inactive root with advance and reward list labels, and
            // the arena holds it.
            GameObject _reward = Node("TournamentCheerGetReward", null, false);
            ArenaTournamentCheerGetReward _rewardWindow = _reward.AddComponent<ArenaTournamentCheerGetReward>();
            _rewardWindow._labelAdvance = Label("Advance", _reward);
            _rewardWindow._labelRewardList = Label("RewardList", _reward);
            _arena._objectTournamentCheerGetReward = _reward;

            GameObject _viewer = Node("CardViewer", null, false);
            // The card viewer is a bare inactive window with one text label.
            _viewer.AddComponent<CardViewer>()._labelText = Label("Text", _viewer);

            FindObjectManager _findObjectManager = GameObject.Find("FindObjectManager").GetComponent<FindObjectManager>();
            // The viewer is not appended to the list. It goes into FindObjectManager's own
            // _objectViewer field, and this lookup again depends on MessageBox having created the
            // manager.
            _findObjectManager._objectViewer = _viewer;
            Reachable(_tierUp);
            // The matching window is an empty inactive node with no script; only its name and its
            // place in the list are set here.
            Reachable(Node("ArenaMatchingWindow", null, false));

            GameObject _npc = Node("NpcContain", _contents);
            // The NPC contain sits inside the arena contents, so it shows whenever the arena
            // window is open.
            _npc.AddComponent<ArenaNpcContain>()._labelHelpText = Label("HelpText", _npc);
            _arena._objectNpcContain = _npc;

            GameObject _rewardList = Node("ArenaRewardListWindow", null, false);
            ArenaRewardListWindow _rewardListWindow = _rewardList.AddComponent<ArenaRewardListWindow>();
            _rewardListWindow._objectInfoText = TextNode("InfoText", _rewardList);
            _rewardListWindow._objectItemList = Node("ItemList", _rewardList);
            _rewardListWindow._objectItemList.AddComponent<ArenaRewardItemList>()._labelList = Label("List", _rewardListWindow._objectItemList);
            // The reward list closes itself: its close button sends OnClickClose to the list
            // window's own node.
            MessageButton("CloseButton", _rewardList, "Close", _rewardList, "OnClickClose");

            GameObject _info = Node("RewardInfoContain", _contents);
            ArenaRewardInfoContain _infoContain = _info.AddComponent<ArenaRewardInfoContain>();
            _infoContain._labelInfo = Label("Info", _info);
            // The info contain holds the reward list window, and its Tier rewards button sends
            // OnClickRewardList to the contain itself.
            _infoContain._objectRewardListWindow = _rewardList;
            MessageButton("RewardListButton", _info, "Tier rewards", _info, "OnClickRewardList");
            _arena._objectRewardInfoContain = _info;

            GameObject _select = Node("ArenaUsableCharSelectWindow", null, false);
            ArenaUsableCharSelectWindow _selectWindow = _select.AddComponent<ArenaUsableCharSelectWindow>();
            // The sort button list is an empty array rather than null.
            _selectWindow._objectCharSortButtonList = new GameObject[0];
            _selectWindow._objectItemList = Node("UsableCharItemList", _select);
            ArenaUsableCharItemList _itemList = _selectWindow._objectItemList.AddComponent<ArenaUsableCharItemList>();
            _itemList._labelSelectList = Label("SelectList", _selectWindow._objectItemList);
            // The item list keeps a link back to its select window.
            _itemList._objectSelectWindow = _select;
            // Save sends OnClickSave to the item list node, not to the select window.
            MessageButton("SaveButton", _select, "Save", _selectWindow._objectItemList, "OnClickSave");

            GameObject _usable = Node("UsableCharContain", _contents);
            ArenaUsableCharContain _usableContain = _usable.AddComponent<ArenaUsableCharContain>();
            _usableContain._labelCharList = Label("CharList", _usable);
            // The usable character contain holds the select window, and its Change button sends
            // OnClickChange to the contain.
            _usableContain._objectSelectWindow = _select;
            MessageButton("UsableCharButton", _usable, "Change", _usable, "OnClickChange");
            // The ? button messages the arena window's node, whose ArenaWindow holds the tooltip
            // built below.
            MessageButton("UsableCharTooltipButton", _usable, "?", _window, "OnClickUsableCharTooltip");
            _arena._objectUsableCharContain = _usable;

            GameObject _tooltip = Node("ArenaUsableCharTooltip", null, false);
            _tooltip.AddComponent<ArenaUsableCharTooltip>()._objectHelpText = TextNode("HelpText", _tooltip);
            _arena._objectUsableCharTooltip = _tooltip;

            GameObject _modal = Node("ArenaModeAiModal", null, false);
            ArenaModeAiModal _aiModal = _modal.AddComponent<ArenaModeAiModal>();
            // The modal and its grid both start inactive. The grid's wrap content places items 100
            // apart, and the list's owner is the modal.
            _aiModal._objectGrid = Node("Grid", _modal, false);
            _aiModal._objectGrid.AddComponent<UIWrapContent>().itemSize = 100;
            _aiModal._objectGrid.AddComponent<ArenaAiItemList>()._ownerWindow = _modal;
            // The open button uses UIButtonActivate's default true state to show the modal.
            OpenButton("AiBattleButton", _contents, "Battle the AI", _modal);
            UIButtonActivate _close = Label("CloseButton", _modal, "Close").gameObject.AddComponent<UIButtonActivate>();
            _close.target = _modal;
            // With state set to false, the close button's UIButtonActivate hides the modal instead
            // of showing it.
            _close.state = false;

            // The match button messages the arena window's node with OnClickMatchingStart and is
            // stored on ArenaWindow.
            _arena._objectMatchingButton = MessageButton("MatchingButton", _contents, "Match", _window, "OnClickMatchingStart");
            _arena._objectRankingButton = Label("RankingButton", _contents, "Ranking").gameObject;
            // The New icon is created hidden under the ranking button.
            _arena._objectRankingButton.AddComponent<ArenaRankingButton>()._objectNewIcon = Node("New", _arena._objectRankingButton, false);
            // GetComponent re-reads the ArenaRankingButton just added, to reach its New icon and
            // put a "New" label inside it.
            Label("Text", _arena._objectRankingButton.GetComponent<ArenaRankingButton>()._objectNewIcon, "New");
            // The cheer result button, the shop window and the friendly match window are empty
            // nodes with no scripts; the shop and friendly match windows are inactive roots.
            _arena._objectCheerResultButton = Node("CheerResultButton", _contents);
            _arena._objectPhaseItemList = Node("PhaseItemList", _contents);
            _arena._objectPhaseItemList.AddComponent<ArenaPhaseItemList>()._labelPhase = Label("Phase", _arena._objectPhaseItemList);
            _arena._objectShopWindow = Node("ArenaShopWindow", null, false);
            _arena._objectFriendlyMatchListWindow = Node("FriendlyMatchListWindow", null, false);
            // The tournament and history builders receive the arena contents, so their entry
            // buttons appear inside the arena window.
            ArenaTournamentWindows(_contents);
            ArenaHistoryWindows(_contents);
        }

        static Opener OpenerNode(string _name, GameObject _window, params KeyValuePair<string, Func<int, object>>[] _messageList)
        {
            // The Opener node is created active at the scene root, and callers may move it
            // afterwards, as the ban list opener is moved.
            Opener _opener = Node(_name).AddComponent<Opener>();
            _opener._window = _window;
            // Messages are appended in argument order, so _messageList must already exist on
            // Opener. With no messages the params array is empty and nothing is added.
            _opener._messageList.AddRange(_messageList);
            return _opener;
        }

        static KeyValuePair<string, Func<int, object>> Message(string _method, Func<int, object> _value)
        {
            // This pairs a method name with a function from an int to the argument value. The
            // function is stored, not called, so it runs later with whatever int it is given.
            return new KeyValuePair<string, Func<int, object>>(_method, _value);
        }

        /// <summary>
        /// A growth target window: the list to pick from, the grade sort button with its arrow, and
        /// cancel and confirm.
        /// </summary>
        static GameObject SelectWindow(string _name, string _title, bool _isEquipment, out GameObject _list, out GameObject _sortButton, out GameObject _sortImage)
        {
            // The window root is inactive. The list node carries both SelectItemList and the
            // UILabel that the list writes to.
            GameObject _window = Node(_name, null, false);
            Label("Title", _window, _title);
            _list = Node("SelectItemList", _window);
            SelectItemList _selectItemList = _list.AddComponent<SelectItemList>();
            _selectItemList._label = _list.AddComponent<UILabel>();
            // _isEquipment is true only for the equipment growth window.
            _selectItemList._isEquipment = _isEquipment;
            _sortButton = Label("GradeSortButton", _window, "Grade").gameObject;
            // The out values return the list, the sort button and its arrow, so each caller can
            // wire them into its own component type, which this method does not know.
            _sortImage = SpriteNode("Arrow", _sortButton);
            // Cancel and Confirm are plain labels with no message or field.
            Label("ButtonCancel", _window, "Cancel");
            Label("ButtonConfirm", _window, "Confirm");
            return _window;
        }

        static GameObject Prefab(string _path)
        {
            // Unlike HeldPrefab, this node is itself inactive at the scene root, and a copy made
            // from it with Instantiate keeps that inactive state. The name is the text after the
            // last '/'. A path with no '/' gives LastIndexOf -1, so the start index is 0 and the
            // whole path becomes the name.
            GameObject _prefab = Node(_path.Substring(_path.LastIndexOf('/') + 1), null, false);
            Engine.RegisterResource(_path, _prefab);
            return _prefab;
        }

        /// <summary>
        /// The character and equipment growth target windows, the tooltips and the dictionary's
        /// new-character badge, each with the opener that stands for the screen that opens it.
        /// </summary>
        static void CharWindows()
        {
            // Given an inventory index n, this returns every character inventory index except n,
            // as a List. For example, indices 3, 5 and 8 with n = 5 yield [3, 8]. The inventory is
            // read each time the function runs, not when it is built.
            Func<int, object> _charList = n => CharInvenManager.GetInvenList().Where(x => x._invenIndex != n).Select(x => x._invenIndex).ToList();
            // n is cast to uint and wrapped in a one-element request list with 2 as the second
            // argument. Under C#'s default unchecked context, a negative n wraps to a large
            // unsigned value.
            Func<int, object> _charStuff = n => new List<CharGrowthUpRequestData> { new CharGrowthUpRequestData((uint)n, 2) };
            // These three out variables are reused for every window below and overwritten by each
            // SelectWindow call.
            GameObject _list, _sortButton, _sortImage;

            // Each char growth window takes its SelectWindow parts into its own component type.
            GameObject _window = SelectWindow("CharLevelupTargetSelectWindow", "Level up: pick materials", false, out _list, out _sortButton, out _sortImage);
            CharLevelupTargetSelectWindow _levelup = _window.AddComponent<CharLevelupTargetSelectWindow>();
            _levelup._objectSelectItemList = _list;
            _levelup._objectSortButton = _sortButton;
            _levelup._objectSortButtonImage = _sortImage;
            // All three char openers share the same two functions, which hold no state of their
            // own.
            OpenerNode("CharLevelupButton", _window, Message("SetSelectList", _charList), Message("SetStuffList", _charStuff));

            _window = SelectWindow("CharSkillupTargetSelectWindow", "Skill up: pick materials", false, out _list, out _sortButton, out _sortImage);
            CharSkillupTargetSelectWindow _skillup = _window.AddComponent<CharSkillupTargetSelectWindow>();
            _skillup._objectSelectItemList = _list;
            _skillup._objectSortButton = _sortButton;
            _skillup._objectSortButtonImage = _sortImage;
            OpenerNode("CharSkillupButton", _window, Message("SetSelectList", _charList), Message("SetStuffList", _charStuff));

            _window = SelectWindow("CharUpgradeTargetSelectWindow", "Upgrade: pick materials", false, out _list, out _sortButton, out _sortImage);
            CharUpgradeTargetSelectWindow _upgrade = _window.AddComponent<CharUpgradeTargetSelectWindow>();
            _upgrade._objectSelectItemList = _list;
            _upgrade._objectSortButton = _sortButton;
            _upgrade._objectSortButtonImage = _sortImage;
            OpenerNode("CharUpgradeButton", _window, Message("SetSelectList", _charList), Message("SetStuffList", _charStuff));

            _window = SelectWindow("EquipGrowthlupTargetSelectWindow", "Equipment growth: pick materials", true, out _list, out _sortButton, out _sortImage);
            EquipGrowthlupTargetSelectWindow _equipGrowth = _window.AddComponent<EquipGrowthlupTargetSelectWindow>();
            _equipGrowth._objectSelectItemList = _list;
            _equipGrowth._objectSortButton = _sortButton;
            _equipGrowth._objectSortButtonImage = _sortImage;
            // The equipment opener builds its lists from the equipment inventory with the same
            // exclude-n rule, and passes n as a uint to EquipGrowRequestData without the extra
            // argument.
            OpenerNode("EquipGrowthButton", _window,
                Message("SetSelectList", n => EquipInvenManager.GetInvenList().Where(x => x._invenIndex != n).Select(x => x._invenIndex).ToList()),
                Message("SetStuffList", n => new List<EquipGrowRequestData> { new EquipGrowRequestData((uint)n) }));

            // The item icons are registered here for the tooltips. The skill range icon uses
            // Prefab, so it is an inactive root node rather than a held one.
            ItemIconPrefabs();
            Prefab("Prefabs/Icon/CharSkillRangeIcon");

            _window = Node("EquipmentTooltip", null, false);
            EquipmentTooltip _equipTooltip = _window.AddComponent<EquipmentTooltip>();
            _equipTooltip._transformIconParent = Node("Icon", _window).transform;
            // The Title node groups the equipment name and level labels.
            _equipTooltip._objectTilteSort = Node("Title", _window);
            _equipTooltip._labelEquipName = Label("Name", _equipTooltip._objectTilteSort);
            _equipTooltip._labelEquipLevel = Label("Level", _equipTooltip._objectTilteSort);
            _equipTooltip._objectStat = Node("Stat", _window);
            // The Stat child carries StatInfo together with the text label it writes to.
            _equipTooltip._objectStat.AddComponent<StatInfo>()._labelStat = Label("Text", _equipTooltip._objectStat);
            // The opener builds the tooltip data from the equipment record found by code n.
            OpenerNode("EquipInfoButton", _window, Message("SetEquipTooltip", n => new EquipmentTooltipData(EquipmentInfoData.GetEquipmentByCode(n))));

            _window = Node("ResourceTooltip", null, false);
            ResourceTooltip _resourceTooltip = _window.AddComponent<ResourceTooltip>();
            _resourceTooltip._spriteBackground = Node("Background", _window).AddComponent<UISprite>();
            _resourceTooltip._labelResourceInfo = Label("Info", _window);
            // The tooltip's default height is 120, and _addHeigt is 60.
            _resourceTooltip._defalutHeight = 120;
            _resourceTooltip._addHeigt = 60;
            // The opener passes the resource record found by code n as the argument.
            OpenerNode("ResourceInfoButton", _window, Message("SetResourceTooltip", n => ResourcesData.GetResourcesBasicByCode(n)));

            _window = Node("SkillRangeTooltip", null, false);
            SkillRangeTooltip _skillTooltip = _window.AddComponent<SkillRangeTooltip>();
            _skillTooltip._spriteBackground = Node("Background", _window).AddComponent<UISprite>();
            _skillTooltip._labelRangeInfo = Label("Info", _window);
            _skillTooltip._defalutHeight = 120;
            _skillTooltip._addHeigt = 60;
            // There are two show positions, 100 above and 100 below.
            _skillTooltip._showPosition = new Vector3[] { new Vector3(0f, 100f, 0f), new Vector3(0f, -100f, 0f) };
            // The skill record found by code n is wrapped with a second argument of 0.
            OpenerNode("SkillInfoButton", _window, Message("SetRangeTooltip", n => new SkillRangeTooltipData(SkillInfoData.GetSkillBasicByCode(n), 0)));

            _window = Node("SoulItemTooltip", null, false);
            SoulItemTooltip _soulTooltip = _window.AddComponent<SoulItemTooltip>();
            _soulTooltip._transformIconParent = Node("Icon", _window).transform;
            _soulTooltip._labelSoulItemName = Label("Name", _window);
            _soulTooltip._labelSoulItemLevel = Label("Level", _window);
            _soulTooltip._labelSoulItemCharName = Label("CharName", _window);
            _soulTooltip._objectStat = Node("Stat", _window);
            _soulTooltip._objectStat.AddComponent<StatInfo>()._labelStat = Label("Text", _soulTooltip._objectStat);
            // The soul item data is built directly from n.
            OpenerNode("SoulItemInfoButton", _window, Message("SetSoulItemTooltip", n => new SoulItemExtendsData(n)));

            _window = Node("TerritoryBattleRewardInfoTooltip", null, false);
            GameObject _starRewardInfo = Node("StarRewardInfo", _window);
            _starRewardInfo.AddComponent<StarRewardInfo>()._labelReward = Label("Text", _starRewardInfo);
            // The tooltip component is added after its StarRewardInfo child exists and holds that
            // child.
            _window.AddComponent<TerritoryBattleRewardInfoTooltip>()._objectStarRewardInfo = _starRewardInfo;
            Label("Title", _window, "Territory battle rewards");
            // The territory is the one the battle was for: the chosen object index.
            OpenerNode("TerritoryRewardButton", _window, Message("SetInfo", n =>
            {
                BattlePlayManager.SetTerritoryInvenBasic(new TerritoryInvenBasic { _objectIndex = n });
                // The function returns null, so SetInfo receives no data. Its work is the
                // BattlePlayManager call above.
                return null;
            }));

            _window = Node("DictinaryNewCharIcon", null, false);
            DictinaryNewCharIcon _newCharIcon = _window.AddComponent<DictinaryNewCharIcon>();
            _newCharIcon._NewCharicon = SpriteNode("NewCharIcon", _window);
            _newCharIcon._NewCharlabel = TextNode("NewCharLabel", _window);
            // The badge's opener passes n through unchanged, boxed as an object.
            OpenerNode("CharDictionaryTab", _window, Message("SetDicinarySortTabNewCharLabel", n => n));
        }

        /// <summary>The scene's top object of that name, active or not.</summary>
        static GameObject Root(string _name)
        {
            // Find gives null when no root object has that name, so callers that dereference the
            // result need the named object built first.
            return Engine.RootObjects().Find(x => x.name == _name);
        }

        static GameObject SpriteNode(string _name, GameObject _parent, bool _active = true)
        {
            // The active flag goes to Node before the sprite and SpriteChanger are added. On an
            // inactive node, these components wait to wake until the node is shown, which is the
            // reverse of TextNode.
            GameObject _object = Node(_name, _parent, _active);
            _object.AddComponent<UISprite>();
            _object.AddComponent<SpriteChanger>();
            return _object;
        }

        /// <summary>
        /// The prefabs that the campaign window instantiates: a chapter tile of the map and a stage
        /// item of the chosen chapter, each a button that reports itself.
        /// </summary>
        static void CampaignPrefabs()
        {
            GameObject _tile = HeldPrefab("Prefabs/CampaignGUI/CampaignModeTile");
            CampaignModeTile _modeTile = _tile.AddComponent<CampaignModeTile>();
            // The Focus label reads "Current" and is stored as an object so it can be shown or
            // hidden.
            _modeTile._objectFocurs = Label("Focus", _tile, "Current").gameObject;
            _modeTile._objectFieldSprite = SpriteNode("Field", _tile);
            _modeTile._labelChapterNum = Label("ChapterNum", _tile);
            // Star index 0 is the normal star and index 1 the hard star.
            _modeTile._objectStars = new GameObject[] { SpriteNode("NormalStar", _tile), SpriteNode("HardStar", _tile) };
            // Uncleared tiles use grey for top and bottom. Cleared tiles use white on top and (1,
            // 0.9, 0.5) at the bottom.
            _modeTile._unClearColorTop = Color.gray;
            _modeTile._unClearColorBot = Color.gray;
            _modeTile._clearColorTop = Color.white;
            _modeTile._clearColorBot = new Color(1f, 0.9f, 0.5f);
            // The tile sends OnClickChapter to itself, so each copy reports its own chapter.
            ButtonMessage(_tile, _tile, "OnClickChapter");

            GameObject _item = HeldPrefab("Prefabs/CampaignGUI/CampaignStageListItem");
            CampaignStageGridItem _gridItem = _item.AddComponent<CampaignStageGridItem>();
            _gridItem._objectCharacter = SpriteNode("Boss", _item);
            GameObject _title = Node("StageTitle", _item);
            CampaignStageTitle _stageTitle = _title.AddComponent<CampaignStageTitle>();
            _stageTitle._objectTitle = TextNode("Title", _title);
            _stageTitle._objectBossTitle = Label("BossTitle", _title, "Boss").gameObject;
            // A campaign stage title has three star labels, Star1 to Star3, in that order.
            _stageTitle._objectStars = new GameObject[] { Label("Star1", _title, "*").gameObject, Label("Star2", _title, "*").gameObject, Label("Star3", _title, "*").gameObject };
            _gridItem._objectStageTitle = _title;
            _gridItem._objectNext = SpriteNode("Next", _item);
            // Next and Lock carry a UILabel besides their sprite, for the texts "Next" and
            // "Locked".
            _gridItem._objectNext.AddComponent<UILabel>().text = "Next";
            _gridItem._objectChance = SpriteNode("Chance", _item);
            _gridItem._objectFirstReward = SpriteNode("FirstReward", _item);
            _gridItem._objectLock = SpriteNode("Lock", _item);
            _gridItem._objectLock.AddComponent<UILabel>().text = "Locked";
            _gridItem._objectBackground = SpriteNode("Background", _item);
            _gridItem._disableColor = Color.gray;
            // The colour array and the background name array run in the same order: entry 0 is
            // normal and entry 1 is hard, so they are paired by index.
            _gridItem._colorStageLevel = new Color[] { new Color(0.3f, 0.8f, 1f), new Color(1f, 0.3f, 0.3f) };
            _gridItem._spriteStageLevelBackgroundName = new string[] { "CampaignGUI1*stage_normal", "CampaignGUI1*stage_hard" };
            // Full-size rewards sit at y 60 at scale 1. Half-size rewards sit at y 40 with x and y
            // scaled by 0.5.
            _gridItem._rewardScale = Vector3.one;
            _gridItem._rewardScaleHalf = new Vector3(0.5f, 0.5f, 1f);
            _gridItem._rewardPos = new Vector3(0f, 60f, 0f);
            _gridItem._rewardPosHalf = new Vector3(0f, 40f, 0f);
            // The stage item sends OnClickStage to itself.
            ButtonMessage(_item, _item, "OnClickStage");
        }

        /// <summary>
        /// The campaign NPC with its speech balloon, whose text lies at the given position.
        /// </summary>
        static GameObject Npc(GameObject _parent, Vector3 _contentPosition)
        {
            GameObject _npc = Node("Npc", _parent);
            CampaignNpcController _npcController = _npc.AddComponent<CampaignNpcController>();
            // The controller holds the NPC sprite node in _curNpcObject.
            _npcController._curNpcObject = SpriteNode("NpcSprite", _npc);
            GameObject _balloon = Node("SpeechBalloon", _npc);
            CampaignSpeechBalloon _speechBalloon = _balloon.AddComponent<CampaignSpeechBalloon>();
            _speechBalloon._backGroundSprite = _balloon.AddComponent<UISprite>();
            // The balloon is 400 wide with a border of (10, 12, 10, 12).
            _speechBalloon._backGroundSprite.width = 400;
            _speechBalloon._backGroundSprite.border = new Vector4(10f, 12f, 10f, 12f);
            _speechBalloon._curLabelNpcName = Label("NpcName", _balloon);
            _speechBalloon._contentLabel = Label("Content", _balloon);
            // The content label is 360 wide, 40 narrower than the balloon. The campaign places it
            // at (20, -20) and the spin-off at zero.
            _speechBalloon._contentLabel.width = 360;
            _speechBalloon._contentLabel.transform.localPosition = _contentPosition;
            // The controller holds the whole balloon node in _objcetStaroy.
            _npcController._objcetStaroy = _balloon;
            return _npc;
        }

        /// <summary>
        /// The new chapter box, with its effect and label colours a chapter type, made reachable by
        /// name.
        /// </summary>
        static GameObject NewChapterMessageBox(Color[] _colorEffect, Color[] _colorLabelTop, Color[] _colorLabelBot)
        {
            GameObject _box = Node("NewChapterMessageBox", null, false);
            NewChapterMessageBox _chapterBox = _box.AddComponent<NewChapterMessageBox>();
            // PopupFadeProcess sits on the same root as the box's own component.
            _box.AddComponent<PopupFadeProcess>();
            _chapterBox._background = Node("Background", _box);
            _chapterBox._labelChapterNum = Label("ChapterNum", _box);
            _chapterBox._labelChapterName = Label("ChapterName", _box);
            _chapterBox._labelMent = Label("Ment", _box);
            _chapterBox._spriteUiEffect = Node("Effect", _box).AddComponent<UISprite>();
            // The three arrays are stored as passed, not copied. The battle view passes one array
            // for all three, so there they are the same object.
            _chapterBox._colorEffect = _colorEffect;
            _chapterBox._colorLabelTop = _colorLabelTop;
            _chapterBox._colorLabelBot = _colorLabelBot;
            // The icon starts hidden. Its two sprite paths follow the same "atlas*sprite" form
            // used elsewhere in this file.
            _chapterBox._objectIcon = SpriteNode("Icon", _box, false);
            _chapterBox._iconPath = new string[] { "CampaignGUI1*season1_icon", "CampaignGUI1*season2_icon" };
            Label("ButtonOk", _box, "OK");
            // Reachable needs the FindObjectManager, so each caller's scene must run MessageBox
            // first; both the lobby and the battle view do.
            Reachable(_box);
            return _box;
        }

        static GameObject TabButton(string _name, GameObject _parent, string _text, StageLevelValue _level, GameObject _contain)
        {
            UILabel _label = Label(_name, _parent, _text);
            // The Collider and CampaignTabButton are added to the label's node, which is active at
            // that point.
            _label.gameObject.AddComponent<Collider>();
            CampaignTabButton _tab = _label.gameObject.AddComponent<CampaignTabButton>();
            _tab._backButton = Node("Back", _label.gameObject).AddComponent<UISprite>();
            _tab._labelTitle = _label;
            // Both campaign tabs share one contain, the map GUI, and differ only in name, text and
            // level.
            _tab._containObejct = _contain;
            // _uniqueIndex is the level: SLV_LEVEL0 for Normal and SLV_LEVEL2 for Hard.
            _tab._uniqueIndex = _level;
            // A selected tab is larger and white: "tab_select", 180 by 60, font 24. An unselected
            // tab is "tab_normal", grey, 160 by 50, font 20.
            _tab._normalName = "tab_normal";
            _tab._normalSize = new Vector2(160f, 50f);
            _tab._normalColor1 = Color.gray;
            _tab._normalColor2 = Color.gray;
            _tab._normalFontSize = 20;
            _tab._selectName = "tab_select";
            _tab._selectSize = new Vector2(180f, 60f);
            _tab._selectColor1 = Color.white;
            _tab._selectColor2 = Color.white;
            _tab._selectFontSize = 24;
            return _label.gameObject;
        }

        /// <summary>
        /// The campaign: the Campaign button on the bottom blind opens the campaign window, whose
        /// map (CampaignModeGUI) shows a season's chapters and stages under the level tabs, with the
        /// NPC's speech balloon and the quick start; the stage starter and the lobby's move
        /// controller start a stage, and the new chapter box announces an opened chapter.
        /// </summary>
        static void CampaignWindows(GameObject _bottom, GameObject _windowManager, GameObject _uiMoveController)
        {
            CampaignPrefabs();
            // The talk window is fetched with Root because ArenaWindows made it inactive. It goes
            // to FindObjectManager here and to the stage starter below.
            GameObject _talk = Root("LargeTalkWindow");
            FindObjectManager _findObjectManager = GameObject.Find("FindObjectManager").GetComponent<FindObjectManager>();
            _findObjectManager._objectLargeTalkWindow = _talk;

            // The campaign is a main window at depth 90, opened by the Campaign button on the
            // bottom blind.
            GameObject _window = MainWindow("CampaignWindow", _windowManager, "Campaign", 90);
            GameObject _contents = _window.GetComponent<LobbyMainWindow>()._objectContents;
            OpenButton("CampaignButton", _bottom, "Campaign", _window);

            // The map GUI is built inactive and switched on only after its tab window is wired.
            GameObject _gui = Node("CampaignModeGUI", _contents, false);
            CampaignModeGUI _modeGUI = _gui.AddComponent<CampaignModeGUI>();
            _modeGUI._labelSeasonTitle = Label("SeasonTitle", _gui);
            _modeGUI._objectTileParent = Node("Map", _gui);
            _modeGUI._labelChapterTitle = Label("ChapterTitle", _gui);
            _modeGUI._objectStageGrid = Node("StageGrid", _gui);
            _modeGUI._objectRewardParent = Node("RewardParent", _gui);

            GameObject _tabs = Node("CampaignTabWindow", _contents, false);
            CampaignTabWindow _tabWindow = _tabs.AddComponent<CampaignTabWindow>();
            _tabWindow._objectModal = _window;
            // The tab window gets the scene's message box from FindObjectManager's field, which
            // MessageBox set.
            _tabWindow._objectMessageBox = _findObjectManager._objectMessageBox;
            _tabWindow._objectButtonList = new GameObject[] { TabButton("NormalTab", _tabs, "Normal", StageLevelValue.SLV_LEVEL0, _gui), TabButton("HardTab", _tabs, "Hard", StageLevelValue.SLV_LEVEL2, _gui) };
            _modeGUI._objectTabWindow = _tabs;
            // These two calls set each node's own flag only. The campaign window root is still
            // inactive, so none of these scripts wakes until that window is opened, and then each
            // wakes with its fields set.
            _tabs.SetActive(true);
            _gui.SetActive(true);

            _modeGUI._objectNpc = Npc(_gui, new Vector3(20f, -20f, 0f));

            // The stage starter sits on an active root node, so its Awake runs inside
            // AddComponent, before its two fields are assigned.
            GameObject _starter = Node("CampaignStageStarter");
            CampaignStageStarter _stageStarter = _starter.AddComponent<CampaignStageStarter>();
            _stageStarter._objectLargeTalkWindow = _talk;
            _stageStarter._objectUiMoveController = _uiMoveController;
            _modeGUI._objectStageStarter = _starter;

            // The quick start button's own label text is empty; its Number text node carries the
            // count. Taps send QuickStart to the stage starter.
            GameObject _quick = MessageButton("QuickStartButton", _gui, "", _starter, "QuickStart");
            CampaignQuickStartButton _quickStart = _quick.AddComponent<CampaignQuickStartButton>();
            _quickStart._objectEff = Node("Effect", _quick, false);
            _quickStart._objectNum = TextNode("Number", _quick);
            _quickStart._objectCampaignModeGUI = _gui;
            // The button is hidden only after all its parts exist, so their components have
            // already woken.
            _quick.SetActive(false);
            _modeGUI._objectQuickStartButton = _quick;

            // This adds the UIMoveController to the node that LobbyCreator already holds. From
            // here the controller has the campaign window and its map.
            UIMoveController _moveController = _uiMoveController.AddComponent<UIMoveController>();
            _moveController._objectCampaignWindow = _window;
            _moveController._objectCampaignModeGUI = _gui;

            // Each colour array has five entries. Entry 0 is white or grey, and the other four
            // each have a lighter top than effect and a darker bottom; entry 1, for example, is
            // (1, 0.3, 0.3), (1, 0.6, 0.6) and (0.8, 0.1, 0.1).
            _modeGUI._objectNewChapterMessageBox = NewChapterMessageBox(
                new Color[] { Color.white, new Color(1f, 0.3f, 0.3f), new Color(0.7f, 0.3f, 1f), new Color(1f, 0.9f, 0.3f), new Color(0.3f, 1f, 0.5f) },
                new Color[] { Color.white, new Color(1f, 0.6f, 0.6f), new Color(0.8f, 0.6f, 1f), new Color(1f, 1f, 0.6f), new Color(0.6f, 1f, 0.7f) },
                new Color[] { Color.gray, new Color(0.8f, 0.1f, 0.1f), new Color(0.5f, 0.1f, 0.8f), new Color(0.9f, 0.7f, 0.1f), new Color(0.1f, 0.7f, 0.3f) });
        }

        /// <summary>
        /// The story book: the Story button on the bottom blind opens its window, whose season tabs
        /// show the book grid (rows of four books) and whose books play their talk in the large talk
        /// window. A locked book's notice lies over it and takes its taps.
        /// </summary>
        static void StoryModeWindows(GameObject _bottom, GameObject _windowManager)
        {
            GameObject _row = HeldPrefab("Prefabs/StoryMode/StoryModeItemx4");
            GridItemListOut _listOut = _row.AddComponent<GridItemListOut>();
            // Each row prefab holds exactly four books, so the array size and the loop bound must
            // agree.
            _listOut._objectItemList = new GameObject[4];
            for (int i = 0; i < 4; ++i)
            {
                // Index i holds Book(i + 1), so index 0 is Book1.
                GameObject _book = Node("Book" + (i + 1), _row);
                StoryModeItem _item = _book.AddComponent<StoryModeItem>();
                _item._objectThumb = SpriteNode("Thumb", _book);
                _item._labelName = Label("Name", _book);
                _item._objectNewTitle = Node("NewTitle", _book, false);
                // The lock is created active, gets its LabelText, and is hidden. Its Collider is
                // added after it is hidden.
                _item._objectLock = TextNode("Lock", _book, false);
                _item._objectLock.AddComponent<Collider>();
                // Each book sends OnClickStoryModeItem to itself.
                ButtonMessage(_book, _book, "OnClickStoryModeItem");
                _listOut._objectItemList[i] = _book;
            }

            // The story book is a main window at depth 100, opened by the Story button on the
            // bottom blind.
            GameObject _window = MainWindow("StoryModeWindow", _windowManager, "Story", 100);
            GameObject _contents = _window.GetComponent<LobbyMainWindow>()._objectContents;
            OpenButton("StoryButton", _bottom, "Story", _window);

            GameObject _contain = Node("StoryBookContain", _contents);
            StoryModeContain _modeContain = _contain.AddComponent<StoryModeContain>();
            // The grid panel and the grid list start inactive. The list places rows 100 apart, and
            // its owner is the book contain.
            _modeContain._objectStoryGridPanel = Node("GridPanel", _contain, false);
            _modeContain._objectStoryGridList = Node("GridList", _contain, false);
            _modeContain._objectStoryGridList.AddComponent<UIWrapContent>().itemSize = 100;
            _modeContain._objectStoryGridList.AddComponent<StoryModeGridList>()._ownerWindow = _contain;

            StoryModeTabWindow _tabWindow = _window.AddComponent<StoryModeTabWindow>();
            // Both season tabs send SelectWindow to the book contain. Only the Season 2 button is
            // stored on the tab window.
            MessageButton("Season1Tab", _contents, "Season 1", _contain, "SelectWindow");
            _tabWindow._objectSeason2TabButton = MessageButton("Season2Tab", _contents, "Season 2", _contain, "SelectWindow");
            // The spin-off tab is a bare label here. SpinoffTalkBookWindows finds it by the name
            // SpinoffTab and gives it its message.
            _tabWindow._objectSpinoffTabButton = Label("SpinoffTab", _contents, "Spin-off").gameObject;
        }

        /// <summary>
        /// A prefab that waits, active, under an inactive holder, so only its copies run.
        /// </summary>
        static GameObject HeldPrefab(string _path)
        {
            // The holder is looked up with Root rather than GameObject.Find because it is
            // inactive. The first call in a scene creates it, and every later call reuses it.
            GameObject _holder = Root("HeldPrefabs") ?? Node("HeldPrefabs", null, false);
            // The prefab takes the path's last part as its name, so
            // "Prefabs/ArenaGUI/ArenaAIListItem" becomes ArenaAIListItem. It is left active-self
            // under the holder.
            GameObject _prefab = Node(_path.Substring(_path.LastIndexOf('/') + 1), _holder);
            // The resource is registered under the full path, not the node name.
            Engine.RegisterResource(_path, _prefab);
            return _prefab;
        }

        /// <summary>
        /// The channel chat: the chat button that previews the newest message (hidden while the chat,
        /// arena or campaign window is open), and the chat window, opened from the left blind, whose
        /// list shows the channel's messages in recycled rows. `ChatServer Push` stands for the chat
        /// service's push of new messages.
        /// </summary>
        static void ChatWindows(GameObject _leftBlind)
        {
            GameObject _row = HeldPrefab("Prefabs/ChannelGUI/ChannelGridItem");
            // The row prefab has one text label for a message.
            _row.AddComponent<ChannelGridItem>()._labelText = Label("Text", _row);

            GameObject _window = Node("ChannelWindow", null, false);
            Label("Title", _window, "Chat");
            // The chat list sits under its own UIPanel node, which the list also holds.
            GameObject _panel = Node("Panel", _window);
            _panel.AddComponent<UIPanel>();
            GameObject _list = Node("ChannelChatList", _panel);
            // Rows are placed 40 apart.
            _list.AddComponent<UIWrapContent>().itemSize = 40;
            ChannelChatList _chatList = _list.AddComponent<ChannelChatList>();
            _chatList._objectPanel = _panel;
            _chatList._ownerWindow = _window;
            // The list keeps at most 8 rows, with 40 characters and a width of 400 per row.
            _chatList._maxGridItem = 8;
            _chatList._maxGridCharacterCount = 40;
            _chatList._maxGridCharacterWidth = 400;
            _window.AddComponent<ChannelWindow>();
            Label("ButtonClose", _window, "Close");
            OpenButton("ChatButton", _leftBlind, "Chat", _window);
            // The list node, not the window, is added to FindObjectManager's list.
            Reachable(_list);

            GameObject _button = Node("ChannelChatButton", null, false);
            ChannelChatButton _chatButton = _button.AddComponent<ChannelChatButton>();
            _chatButton._objectGridItem = Node("ChatItem", _button);
            _chatButton._objectGridItem.AddComponent<ChannelGridItem>()._labelText = Label("Text", _chatButton._objectGridItem);
            _chatButton._objectChatWindow = _window;
            // The windows the chat button checks are read with Root. This gives null for
            // ArenaWindow or CampaignWindow if those builders have not run, so ChatWindows must
            // follow them.
            _chatButton._objectCheckActiveList = new GameObject[] { _window, Root("ArenaWindow"), Root("CampaignWindow") };
            // The bar is 400 wide, like a chat row. _disableSeconds is 5 and _chatOffSeconds is
            // 30.
            _chatButton._chatBarWidth = 400;
            _chatButton._disableSeconds = 5f;
            _chatButton._chatOffSeconds = 30f;
            // Tapping the chat button itself opens the chat window through UIButtonActivate.
            _button.AddComponent<UIButtonActivate>().target = _window;
            Label("ButtonX", _button, "X");
            Reachable(_button);

            // ChatServer sits on an active root node, so it wakes as soon as it is added.
            Node("ChatServer").AddComponent<ChatServer>();
        }

        static GameObject CharCardWindow(string _name)
        {
            GameObject _window = Node(_name, null, false);
            // Two card windows come from this helper, CharCardSimpleWindow and CharCardWindow.
            // Each is its own inactive root.
            _window.AddComponent<CharCard>()._label = Label("Text", _window);
            Label("ButtonClose", _window, "Close");
            return _window;
        }

        /// <summary>
        /// The new star duel: its button in the special modes window (locked with its condition
        /// message over it until the campaign stage is cleared) opens its main window, which shows
        /// the intro window on the first entry and this week's bans; `BanListButton Open 0` opens the
        /// ban window of this week and next, whose icons open the character card.
        /// </summary>
        static void NewStarDuelWindows(GameObject _specialModeWindow)
        {
            GameObject _contents = _specialModeWindow.GetComponent<LobbyMainWindow>()._objectContents;
            // The PvP menu and the new star duel main window both live under the special modes
            // window's contents, and the main window starts hidden.
            GameObject _menu = Node("PvpModeMenu", _contents);
            GameObject _main = Node("NewStarDuelMainWindow", _contents, false);
            Label("Title", _main, "New star duel");

            GameObject _button = Node("NewStarDuelButton", _menu);
            NewStarDuelModeButtonLink _link = _button.AddComponent<NewStarDuelModeButtonLink>();
            _link._objectPvpModeMenu = _menu;
            _link._objectNewStarDuelMainWindow = _main;
            _link._objectTitle = TextNode("Title", _button);
            _link._objectInfo = TextNode("Info", _button);
            // The caution button is created active, gets its LabelText, is hidden, and only then
            // gets a Collider.
            _link._objectCautionButton = TextNode("CautionButton", _button, false);
            _link._objectCautionButton.AddComponent<Collider>();

            GameObject _icon = HeldPrefab("Prefabs/NewStarDuelGUI/NewStarDuelBanCharIcon");
            _icon.AddComponent<NewStarDuelBanCharIcon>()._objectCharName = TextNode("Name", _icon);
            // Each ban icon copy sends OnClickCharInfo to itself.
            ButtonMessage(_icon, _icon, "OnClickCharInfo");
            Reachable(CharCardWindow("CharCardSimpleWindow"));

            GameObject _banWindow = Node("NewStarDuelBanCharWindow", null, false);
            Label("Title", _banWindow, "Banned characters: this week, next week");
            NewStarDuelBanCharWindow _window = _banWindow.AddComponent<NewStarDuelBanCharWindow>();
            // There are three empty slots for this week and three for next week, kept in order.
            _window._transformCurrentCharIcons = new Transform[] { Node("Current1", _banWindow).transform, Node("Current2", _banWindow).transform, Node("Current3", _banWindow).transform };
            _window._transformNextCharIcons = new Transform[] { Node("Next1", _banWindow).transform, Node("Next2", _banWindow).transform, Node("Next3", _banWindow).transform };
            // The opener's value function is null, so SetData is paired with no argument producer.
            // The node is made at the root by OpenerNode and then moved under the main window,
            // with its local values left at their defaults.
            OpenerNode("BanListButton", _banWindow, Message("SetData", null)).transform.SetParent(_main.transform, false);

            GameObject _widget = Node("NewStarDuelBanCharWidget", _main);
            // The widget has three slots, Slot1 to Slot3.
            _widget.AddComponent<NewStarDuelBanCharWidget>()._transformCharIcons = new Transform[] { Node("Slot1", _widget).transform, Node("Slot2", _widget).transform, Node("Slot3", _widget).transform };

            // The duel NPC prefab is named duel_npc, the last part of its path, which is the same
            // string given to _npcPrefabsName below. The two must stay equal.
            HeldPrefab("Prefabs/Npc/duel_npc").AddComponent<UISprite>();
            GameObject _newbie = Node("NewStarDuelNewbieWindow", null, false);
            NewStarDuelNewbieWindow _newbieWindow = _newbie.AddComponent<NewStarDuelNewbieWindow>();
            // The newbie window has its own UIPanel on its root.
            _newbieWindow._panel = _newbie.AddComponent<UIPanel>();
            _newbieWindow._objectTutorialButton = Node("TutorialButton", _newbie, false);
            _newbieWindow._objectVirtualButton = MessageButton("VirtualButton", _newbie, "Deck setting", _newbie, "OnVirtualButton");
            // The virtual button sends OnVirtualButton to the newbie window and is hidden after
            // its components are added.
            _newbieWindow._objectVirtualButton.SetActive(false);
            _newbieWindow._labelNpcName = Label("NpcName", _newbie);
            _newbieWindow._backGroundSprite = Node("Balloon", _newbie).AddComponent<UISprite>();
            // The balloon's border is (10, 12, 10, 12), the same as the campaign balloon.
            _newbieWindow._backGroundSprite.border = new Vector4(10f, 12f, 10f, 12f);
            _newbieWindow._labelNpcMent = Label("NpcMent", _newbieWindow._backGroundSprite.gameObject);
            // The line label is 360 wide and placed at (20, -20), as in the campaign NPC's
            // balloon.
            _newbieWindow._labelNpcMent.width = 360;
            _newbieWindow._labelNpcMent.transform.localPosition = new Vector3(20f, -20f, 0f);
            _newbieWindow._npcPrefabsName = "duel_npc";
            // The NPC stands at x -300. Its name and line take text codes 2855 and 2856, and
            // fading in and out take 0.5 each.
            _newbieWindow._npcPos = new Vector3(-300f, 0f, 0f);
            _newbieWindow._npcNameCode = 2855;
            _newbieWindow._npcMentCode = 2856;
            _newbieWindow._fadeInSec = 0.5f;
            _newbieWindow._fadeOutSec = 0.5f;

            // NewStarDuelMain is added last, once the newbie window and the widget exist. Its node
            // is inactive, so it wakes only when the main window is shown, with these fields set.
            NewStarDuelMain _mainWindow = _main.AddComponent<NewStarDuelMain>();
            _mainWindow._objectNewbieWindow = _newbie;
            _mainWindow._objectBanCharWidget = _widget;
            _mainWindow._objectPvpModeMenu = _menu;
        }

        /// <summary>
        /// The six-character package window, with a buy button a position; `SixDevilStarButton Open
        /// 1` stands for the festival list that opens it with festival 1.
        /// </summary>
        static void SixDevilStarWindow()
        {
            GameObject _button = HeldPrefab("Prefabs/PackageGUI/SixDevilStarSelectButton");
            SixDevilStarSelectButton _select = _button.AddComponent<SixDevilStarSelectButton>();
            _select._objectName = TextNode("Name", _button);
            _select._objectInfo = TextNode("Info", _button);
            _select._objectCurrenyIcon = SpriteNode("CurrencyIcon", _button);
            _select._objectBuyCount = TextNode("BuyCount", _button);
            // The Not on sale label is active in the prefab.
            _select._objectDisable = Label("Disable", _button, "Not on sale").gameObject;
            // Buy and Info both message the select button's own root, with OnClickBuy and
            // OnClickCharInfo.
            _select._objectBuyButton = MessageButton("BuyButton", _button, "Buy", _button, "OnClickBuy");
            MessageButton("InfoButton", _button, "Info", _button, "OnClickCharInfo");

            GameObject _window = Node("SixDevilStarSelectWindow", null, false);
            Label("Title", _window, "Six stars");
            SixDevilStarSelectWindow _selectWindow = _window.AddComponent<SixDevilStarSelectWindow>();
            // The two code arrays and the six position nodes line up by index: entry i belongs to
            // Position(i + 1). So index 0 pairs code 3101, code 3111 and Position1.
            _selectWindow._charNameLocalTextCode = new int[] { 3101, 3102, 3103, 3104, 3105, 3106 };
            _selectWindow._infoLocalTextCode = new int[] { 3111, 3112, 3113, 3114, 3115, 3116 };
            _selectWindow._transformButtonPositions = new Transform[6];
            for (int i = 0; i < 6; ++i)
                _selectWindow._transformButtonPositions[i] = Node("Position" + (i + 1), _window).transform;
            // This card window is held directly by the select window and is not added to
            // FindObjectManager's list.
            _selectWindow._objectCharCardWindow = CharCardWindow("CharCardWindow");
            Label("ButtonClose", _window, "Close");
            // The opener passes the festival record found by n.
            OpenerNode("SixDevilStarButton", _window, Message("OpenWindow", n => FestivalData.GetFestivalDataBasic(n)));
        }

        /// <summary>
        /// The mileage help window, opened from the left blind: the mileage rewards with their icons,
        /// each showing its box in the card viewer.
        /// </summary>
        static void MileageHelpWindow(GameObject _leftBlind)
        {
            GameObject _window = Node("MileageHelpWindow", null, false);
            Label("Title", _window, "Mileage rewards");
            MileageHelpWindow _help = _window.AddComponent<MileageHelpWindow>();
            // The three reward slots and three count labels are paired by index. The slots are
            // text nodes whose Transforms go into the icon list.
            _help._transformIconList = new Transform[] { TextNode("Reward1", _window).transform, TextNode("Reward2", _window).transform, TextNode("Reward3", _window).transform };
            _help._labelMileageCountList = new UILabel[] { Label("Count1", _window), Label("Count2", _window), Label("Count3", _window) };
            Label("ButtonClose", _window, "Close");
            // The help window opens from the Mileage button on the left blind.
            OpenButton("MileageHelpButton", _leftBlind, "Mileage", _window);
        }

        /// <summary>
        /// A bracket cell: each player's name, rank, result, cheer button, loser's cover and bye,
        /// and the round's title.
        /// </summary>
        static GameObject TournamentMatchItem(string _name, GameObject _parent)
        {
            GameObject _item = Node(_name, _parent);
            ArenaTournamentMatchInfoItem _matchItem = _item.AddComponent<ArenaTournamentMatchInfoItem>();
            // The array has size 3 so that the cheer buttons sit at indices 1 and 2, matching the
            // 1 and 2 suffixes. Index 0 stays null.
            GameObject[] _cheer = new GameObject[3];
            // Each pass builds one side's nodes, named with the suffix i, for i of 1 and 2.
            for (int i = 1; i <= 2; ++i)
            {
                TextNode("Name" + i, _item);
                TextNode("Rank" + i, _item);
                TextNode("Result" + i, _item);
                TextNode("EmptyState" + i, _item);
                Label("Bye" + i, _item, "Bye");
                Node("Out" + i, _item);
                _cheer[i] = Node("Cheer" + i, _item);
                ArenaTournamentMatchInfoFavoriteButton _favorite = _cheer[i].AddComponent<ArenaTournamentMatchInfoFavoriteButton>();
                // Each cheer button links back to its bracket cell.
                _favorite._objectInfoItem = _item;
                _favorite._objectCheerCount = TextNode("Count", _cheer[i]);
                _favorite._objectCheerActiveIcon = Label("Cheered", _cheer[i], "(cheered)").gameObject;
            }
            // Each child is looked up by the name the loop gave it. A name that does not match
            // makes Find return null, and .gameObject then throws.
            Func<string, GameObject> _child = _childName => _item.transform.Find(_childName).gameObject;
            // Side 1 fields take the suffix 1 nodes and side 2 fields take the suffix 2 nodes. Bye
            // becomes _objectEmptyPlayer and Out becomes _objectPlayerDisable.
            _matchItem._objectPlayerName1 = _child("Name1");
            _matchItem._objectPlayerRank1 = _child("Rank1");
            _matchItem._objectBattleResult1 = _child("Result1");
            _matchItem._objectEmptyState1 = _child("EmptyState1");
            _matchItem._objectEmptyPlayer1 = _child("Bye1");
            _matchItem._objectPlayerDisable1 = _child("Out1");
            _matchItem._objectFavoriteButton1 = _cheer[1];
            _matchItem._objectPlayerName2 = _child("Name2");
            _matchItem._objectPlayerRank2 = _child("Rank2");
            _matchItem._objectBattleResult2 = _child("Result2");
            _matchItem._objectEmptyState2 = _child("EmptyState2");
            _matchItem._objectEmptyPlayer2 = _child("Bye2");
            _matchItem._objectPlayerDisable2 = _child("Out2");
            _matchItem._objectFavoriteButton2 = _cheer[2];
            // The round title is added after the field wiring and is held by the cell itself.
            _matchItem._objectRoundTitle = TextNode("RoundTitle", _item);
            return _item;
        }

        /// <summary>
        /// A player's details in the match window.
        /// </summary>
        static GameObject TournamentPlayerDetail(string _name, GameObject _parent, GameObject _window)
        {
            GameObject _node = Node(_name, _parent);
            ArenaTournamentPlayerDetailInfo _detail = _node.AddComponent<ArenaTournamentPlayerDetailInfo>();
            // Each player detail holds the tournament window.
            _detail._objectArenaTournamentWindow = _window;
            _detail._objectPlayerRank = TextNode("Rank", _node);
            _detail._objectPlayerName = TextNode("Name", _node);
            _detail._objectReceiveCheerCount = TextNode("CheerCount", _node);
            _detail._objectDuelTierName = TextNode("DuelTier", _node);
            _detail._objectDuelTierIcon = SpriteNode("DuelTierIcon", _node);
            // _objectDuelSort is the detail node itself.
            _detail._objectDuelSort = _node;
            _detail._objectAccessTime = TextNode("AccessTime", _node);
            _detail._objectPrevTournamentRank = TextNode("PrevRank", _node);
            // The Info button is a plain label with no message attached here.
            _detail._objectInfoButton = Label("InfoButton", _node, "Info").gameObject;
            return _node;
        }

        /// <summary>
        /// The tournament screen, opened by the arena's Tournament button: the user's entry, the
        /// cheer count and last tournament's cheer reward, the group strip of recycled tabs, the
        /// bracket with its refresh button, the match window with the observer button, the advance
        /// window, the match button with its wait room, and the room of a watched match. The strip
        /// and the bracket instantiate their tabs and cells from prefabs built here.
        /// </summary>
        static void ArenaTournamentWindows(GameObject _arenaContents)
        {
            // The tournament prefabs sit under their own inactive holder, not under HeldPrefabs.
            GameObject _holder = Node("TournamentPrefabs", null, false);
            GameObject _tab = Node("GroupTab", _holder);
            ArenaTournamentGroupGridItem _gridItem = _tab.AddComponent<ArenaTournamentGroupGridItem>();
            _gridItem._objectGroupTitle = TextNode("Title", _tab);
            _gridItem._objectUpperRoundGroupTitle = TextNode("UpperTitle", _tab);
            _gridItem._objectCheerUserName = TextNode("CheerName", _tab);
            _gridItem._objectFailedIcon = Label("Failed", _tab, "(out)").gameObject;
            // The tab's BoxCollider is stored on the grid item.
            _gridItem._boxCollider = _tab.AddComponent<BoxCollider>();
            _gridItem._objectBackground = SpriteNode("Background", _tab);
            // The prefabs are registered under explicit paths. The nodes are named GroupTab and
            // Cell, so their names differ from the paths' last parts.
            Engine.RegisterResource("Prefabs/ArenaGUI/ArenaTournamentGroupGridItem", _tab);
            Engine.RegisterResource("Prefabs/ArenaGUI/ArenaTournamentMatchInfoItem", TournamentMatchItem("Cell", _holder));

            // The tournament window is an inactive root, opened by the Tournament button in the
            // arena contents.
            GameObject _window = Node("ArenaTournamentWindow", null, false);
            ArenaTournamentWindow _tournament = _window.AddComponent<ArenaTournamentWindow>();
            OpenButton("TournamentButton", _arenaContents, "Tournament", _window);
            Label("Title", _window, "Tournament");
            // Close sends OnClose to the window's own node.
            MessageButton("TournamentCloseButton", _window, "Close", _window, "OnClose");

            GameObject _playerInfo = Node("PlayerInfo", _window);
            ArenaTournamentPlayerInfoContain _playerInfoContain = _playerInfo.AddComponent<ArenaTournamentPlayerInfoContain>();
            _playerInfoContain._objectInfo = TextNode("Group", _playerInfo);
            _playerInfoContain._objectRating = TextNode("Rating", _playerInfo);
            _playerInfoContain._objectRank = TextNode("Rank", _playerInfo);
            // _objectSort is the player info node itself.
            _playerInfoContain._objectSort = _playerInfo;
            _tournament._objectPlayerInfoContain = _playerInfo;

            GameObject _cheerStatus = Node("CheerStatusButton", _window);
            ArenaTournamentCheerStatusButton _cheerStatusButton = _cheerStatus.AddComponent<ArenaTournamentCheerStatusButton>();
            Label("Title", _cheerStatus, "Cheers");
            _cheerStatusButton._objectCheerStatus = TextNode("Count", _cheerStatus);
            // The Issue label "(can cheer)" is active under the cheer status button.
            _cheerStatusButton._objectIssue = Label("Issue", _cheerStatus, "(can cheer)").gameObject;
            GameObject _cheerStatusWindow = Node("ArenaTournamentCheerStatusWindow", null, false);
            ArenaTournamentCheerStatusWindow _cheerStatusContents = _cheerStatusWindow.AddComponent<ArenaTournamentCheerStatusWindow>();
            Label("Title", _cheerStatusWindow, "Cheer status");
            _cheerStatusContents._objectCheerCount = TextNode("Count", _cheerStatusWindow);
            _cheerStatusContents._objectCheerList = TextNode("CheerList", _cheerStatusWindow);
            // The cheer status window closes itself by sending OnClickClose to its own node.
            MessageButton("CheerStatusCloseButton", _cheerStatusWindow, "Close", _cheerStatusWindow, "OnClickClose");
            _cheerStatusButton._objectCheerStatusWindow = _cheerStatusWindow;
            _tournament._objectCheerStatusButton = _cheerStatus;

            GameObject _prevReward = Node("PrevCheerRewardInfo", _window);
            ArenaTournamentPrevCheerRewardInfo _prevRewardInfo = _prevReward.AddComponent<ArenaTournamentPrevCheerRewardInfo>();
            _prevRewardInfo._objectInfo = Node("Info", _prevReward);
            Label("Title", _prevRewardInfo._objectInfo, "Last tournament's cheer reward (gold, jewelry):");
            _prevRewardInfo._objectGoldCount = TextNode("Gold", _prevRewardInfo._objectInfo);
            _prevRewardInfo._objectJewelryCount = TextNode("Jewelry", _prevRewardInfo._objectInfo);
            _prevRewardInfo._objectRightInfo = TextNode("Right", _prevRewardInfo._objectInfo);
            // The empty message and the info group are both active here.
            _prevRewardInfo._objectEmptyMessage = Label("Empty", _prevReward, "Nobody cheered right in the last tournament.").gameObject;
            _tournament._objectPrevCheerRewardInfo = _prevReward;

            // The group strip sits under its own UIPanel, which the strip also holds.
            GameObject _panel = Node("GroupPanel", _window);
            _panel.AddComponent<UIPanel>();
            GameObject _strip = Node("GroupItemList", _panel, false);
            UIWrapContent _wrap = _strip.AddComponent<UIWrapContent>();
            _wrap.itemSize = 100;
            // The strip scrolls horizontally with items 100 apart, and it starts inactive.
            _wrap.horizontal = true;
            ArenaTournamentGroupItemList _groupItemList = _strip.AddComponent<ArenaTournamentGroupItemList>();
            _groupItemList._objectPanel = _panel;
            _groupItemList._objectTournamentWindow = _window;
            _tournament._objectGroupItemList = _strip;

            GameObject _detail = Node("ArenaTournamentMatchDetailInfoWindow", null, false);
            ArenaTournamentMatchDetailInfoWindow _detailWindow = _detail.AddComponent<ArenaTournamentMatchDetailInfoWindow>();
            _detailWindow._objectPlayerDetailInfo1 = TournamentPlayerDetail("Player1", _detail, _window);
            _detailWindow._objectPlayerDetailInfo2 = TournamentPlayerDetail("Player2", _detail, _window);
            _detailWindow._objectObserverButton = Node("ObserverButton", _detail);
            // The observer button holds both the detail window and the tournament window.
            ArenaTournamentObserverButton _observerButton = _detailWindow._objectObserverButton.AddComponent<ArenaTournamentObserverButton>();
            _observerButton._objectStateText = TextNode("State", _detailWindow._objectObserverButton);
            _observerButton._objectDetailInfoWindow = _detail;
            _observerButton._objectArenaTournamentWindow = _window;
            // The detail window closes itself with OnClickClose.
            MessageButton("MatchDetailCloseButton", _detail, "Close", _detail, "OnClickClose");
            _tournament._objectMatchDetailInfoWindow = _detail;

            GameObject _contain = Node("MatchInfoContain", _window);
            ArenaTournamentMatchInfoContain _matchInfoContain = _contain.AddComponent<ArenaTournamentMatchInfoContain>();
            _matchInfoContain._objectTournamentWindow = _window;
            _matchInfoContain._objectMatchDetailInfoWindow = _detail;
            _matchInfoContain._objectGroupTitle = TextNode("GroupTitle", _contain);
            // Range(1, 7) yields 1 to 7, so seven position nodes, Match1 to Match7, are kept in
            // that order.
            _matchInfoContain._transformItemPosArrayFor8 = Enumerable.Range(1, 7).Select(i => Node("Match" + i, _contain).transform).ToArray();
            _matchInfoContain._objectLineFor8 = Node("LineFor8", _contain);
            _matchInfoContain._objectLineForFinal = Node("LineForFinal", _contain);
            // The final match cell is a separate TournamentMatchItem, not one of the seven
            // positions.
            _matchInfoContain._objectFinalMatchInfoItem = TournamentMatchItem("FinalMatch", _contain);
            _tournament._objectMatchInfoContain = _contain;

            GameObject _refresh = Node("RefreshButton", _window);
            ArenaTournamentRefreshButton _refreshButton = _refresh.AddComponent<ArenaTournamentRefreshButton>();
            // The refresh button's event trigger is the bracket contain, not the window.
            _refreshButton._objectEventTrigger = _contain;
            _refreshButton._objectButtonText = TextNode("Text", _refresh);

            GameObject _advance = Node("ArenaTournamentUpperRoundAdvanceWindow", null, false);
            ArenaTournamentUpperRoundAdvanceWindow _advanceWindow = _advance.AddComponent<ArenaTournamentUpperRoundAdvanceWindow>();
            Label("Text", _advance, "You go up to the next round:");
            // The two title nodes are text nodes hidden after creation, so their components had
            // already woken.
            _advanceWindow._objectTitle = TextNode("Title", _advance, false);
            _advanceWindow._objectTitleUnder = TextNode("TitleUnder", _advance, false);
            MessageButton("AdvanceCloseButton", _advance, "OK", _advance, "OnClickClose");
            _tournament._objectUpperRoundAdvanceWindow = _advance;

            // My match sends OnClickMatch to the tournament window's node.
            MessageButton("TournamentMatchButton", _window, "My match", _window, "OnClickMatch");
            // The wait room is hidden, and its Leave button messages the tournament window, not
            // the room.
            _tournament._objectWaitRoom = Node("WaitRoom", _window, false);
            Label("Title", _tournament._objectWaitRoom, "Wait room, against:");
            _tournament._labelEnemyName = Label("EnemyName", _tournament._objectWaitRoom);
            _tournament._objectEnemyEnter = Label("EnemyEnter", _tournament._objectWaitRoom, "(here)").gameObject;
            MessageButton("WaitRoomExitButton", _tournament._objectWaitRoom, "Leave", _window, "OnClickWaitRoomExit");

            // The observer room mirrors the wait room with two name labels and two "(here)"
            // markers, and it is also hidden.
            _tournament._objectObserverRoom = Node("ObserverRoom", _window, false);
            Label("Title", _tournament._objectObserverRoom, "Watching:");
            _tournament._labelObserverName1 = Label("Name1", _tournament._objectObserverRoom);
            _tournament._objectObserverEnter1 = Label("Enter1", _tournament._objectObserverRoom, "(here)").gameObject;
            _tournament._labelObserverName2 = Label("Name2", _tournament._objectObserverRoom);
            _tournament._objectObserverEnter2 = Label("Enter2", _tournament._objectObserverRoom, "(here)").gameObject;
            MessageButton("ObserverExitButton", _tournament._objectObserverRoom, "Leave", _window, "OnClickObserverExit");
        }

        /// <summary>
        /// The prefabs that the spin-off instantiates: a chapter tile of the map with its limited
        /// time effect, a stage item of the stage strip, and the required character's icon.
        /// </summary>
        static void CampaignSpinoffPrefabs()
        {
            GameObject _tile = HeldPrefab("Prefabs/CampaignGUI/CampaignSpinoffTile");
            CampaignSpinoffTile _spinoffTile = _tile.AddComponent<CampaignSpinoffTile>();
            // The Focus label reads "Last played" here, where the campaign tile's reads "Current".
            _spinoffTile._objectFocurs = Label("Focus", _tile, "Last played").gameObject;
            _spinoffTile._objectFieldSprite = SpriteNode("Field", _tile);
            _spinoffTile._labelChapterTitle = Label("Title", _tile);
            _spinoffTile._objectCharIcon = SpriteNode("CharIcon", _tile);
            _spinoffTile._objectCharBackground = SpriteNode("CharBackground", _tile);
            _spinoffTile._objectStar = SpriteNode("Star", _tile);
            // Besides its sprite and SpriteChanger, the star node also carries a UILabel and
            // LabelText.
            _spinoffTile._objectStar.AddComponent<UILabel>();
            _spinoffTile._objectStar.AddComponent<LabelText>();
            _spinoffTile._objectTimeLimit = TextNode("TimeLimit", _tile);
            // The tile stores four sprite names: empty and full star, and other and current field.
            _spinoffTile._unClearStarImgName = "star_null";
            _spinoffTile._clearStarImgName = "star_full";
            _spinoffTile._strOtherField = "field_other";
            _spinoffTile._strCurrentField = "field_current";
            // Each tile copy sends OnClickChapter to itself.
            ButtonMessage(_tile, _tile, "OnClickChapter");
            // The limited effect is a held prefab with only a UILabel.
            HeldPrefab("Prefabs/CampaignGUI/CampaignSpinoffLimitedEffect").AddComponent<UILabel>().text = "Limited!";

            GameObject _item = HeldPrefab("Prefabs/CampaignGUI/CampaignSpinoffListItem");
            CampaignSpinoffStageGridItem _gridItem = _item.AddComponent<CampaignSpinoffStageGridItem>();
            // The boss node is built inactive, so its sprite components are added while it is
            // hidden.
            _gridItem._objectCharacter = SpriteNode("Boss", _item, false);
            GameObject _title = Node("StageTitle", _item);
            CampaignStageTitle _stageTitle = _title.AddComponent<CampaignStageTitle>();
            _stageTitle._objectTitle = TextNode("Title", _title);
            _stageTitle._objectBossTitle = Label("BossTitle", _title, "Boss").gameObject;
            // The boss title and the single star are created active and then hidden.
            _stageTitle._objectBossTitle.SetActive(false);
            // Unlike the campaign stage item, the spin-off item keeps one star, one colour and one
            // background name instead of arrays.
            _stageTitle._objectStars = new GameObject[] { Label("Star1", _title, "*").gameObject };
            _stageTitle._objectStars[0].SetActive(false);
            _gridItem._objectStageTitle = _title;
            _gridItem._objectNext = SpriteNode("Next", _item);
            _gridItem._objectNext.AddComponent<UILabel>().text = "Next";
            _gridItem._objectNext.SetActive(false);
            // First reward and Lock are built inactive, and Lock's UILabel is added while it is
            // hidden.
            _gridItem._objectFirstReward = SpriteNode("FirstReward", _item, false);
            _gridItem._objectLock = SpriteNode("Lock", _item, false);
            _gridItem._objectLock.AddComponent<UILabel>().text = "Locked";
            _gridItem._objectBackground = SpriteNode("Background", _item);
            _gridItem._disableColor = Color.gray;
            _gridItem._colorStageLevel = new Color(0.3f, 0.8f, 1f);
            _gridItem._spriteStageLevelBackgroundName = "CampaignGUI1*stage_spinoff";
            _gridItem._rewardScale = Vector3.one;
            _gridItem._rewardScaleHalf = new Vector3(0.5f, 0.5f, 1f);
            _gridItem._rewardPos = new Vector3(0f, 60f, 0f);
            _gridItem._rewardPosHalf = new Vector3(0f, 40f, 0f);
            ButtonMessage(_item, _item, "OnClickStage");

            // CharSimpleIcon uses the same char icon layout under another path, with a Collider on
            // the root.
            CharIconPrefab("Prefabs/Icon/CharSimpleIcon").AddComponent<Collider>();
        }

        /// <summary>
        /// The spin-off (job 16): the right blind's spin-off button, shown once the user's progress
        /// is in, opens the spin-off window: its chapter map (one tile a chapter that is open, the
        /// map camera focused on the last one played) and a chapter's stage window with its stage
        /// strip, required characters and battle button, whose stage starter plays the start talk
        /// and asks for scene 7.
        /// </summary>
        static void CampaignSpinoffWindows(GameObject _rightBlind, GameObject _windowManager)
        {
            CampaignSpinoffPrefabs();
            // The talk window must already exist, since Root returns null otherwise.
            GameObject _talk = Root("LargeTalkWindow");

            // The spin-off is a main window at depth 110. It has no OpenButton; the link on the
            // right blind refers to it.
            GameObject _window = MainWindow("CampaignSpinoffWindow", _windowManager, "Spin-off", 110);
            GameObject _contents = _window.GetComponent<LobbyMainWindow>()._objectContents;

            // The loader is an active node under the right blind, and the spin-off button is its
            // child.
            GameObject _loader = Node("CampaignSpinoffLoader", _rightBlind);
            GameObject _button = Label("CampaignSpinoffButton", _loader, "Spin-off").gameObject;
            CampaignSpinoffButtonLink _link = _button.AddComponent<CampaignSpinoffButtonLink>();
            // The button's BoxCollider is stored on the link.
            _link._colliderButton = _button.AddComponent<BoxCollider>();
            // The link's GUI field is the whole spin-off window root.
            _link._objectCampaignSpinoffGUI = _window;
            _link._objectCoution = TextNode("Caution", _button, false);
            _link._objectSeasonText = TextNode("SeasonText", _button);
            _link._objectSeasonTitleText = TextNode("SeasonTitle", _button);
            _link._objectBackground = SpriteNode("Background", _button);
            _link._objectNew = Label("New", _button, "New").gameObject;
            _link._objectTimeLine = Label("TimeLine", _button, "Limited time!").gameObject;
            // The button is hidden only after all its parts exist.
            _button.SetActive(false);
            // The loader is active, so its component's Awake runs inside AddComponent, before
            // _objectButton is assigned. The field is in place by Start.
            _loader.AddComponent<CampaignSpinoffProgressLoader>()._objectButton = _button;

            GameObject _select = Node("ChapterSelect", _contents);
            CampaignSpinoffChapterSelect _chapterSelect = _select.AddComponent<CampaignSpinoffChapterSelect>();
            _chapterSelect._objectLargeTalkWindow = _talk;
            // The interface group starts hidden. The buff button inside it is also inactive.
            _chapterSelect._objectInterface = Node("Interface", _select, false);
            _chapterSelect._objectSeasonTitleText = TextNode("SeasonTitle", _chapterSelect._objectInterface);
            _chapterSelect._objectBuffButton = Node("BuffButton", _chapterSelect._objectInterface, false);

            GameObject _map = Node("ChapterMap", _chapterSelect._objectInterface);
            CampaignSpinoffChapterItemList _itemList = _map.AddComponent<CampaignSpinoffChapterItemList>();
            // The map camera is on a sibling node, MapCamera, not on the map. The map node has the
            // UIPanel.
            _itemList._camera = Node("MapCamera", _chapterSelect._objectInterface).AddComponent<Camera>();
            _itemList._panel = _map.AddComponent<UIPanel>();
            _itemList._objectMap = SpriteNode("MapBackground", _chapterSelect._objectInterface);
            // The chapter list's owner is the chapter select node.
            _itemList._objectOwner = _select;
            _chapterSelect._objectChapterList = _map;

            // The stage window is inactive under the chapter select, which stores it as
            // _campaignModal.
            GameObject _stage = Node("StageWindow", _select, false);
            CampaignSpinoffStageWindow _stageWindow = _stage.AddComponent<CampaignSpinoffStageWindow>();
            _chapterSelect._campaignModal = _stage;
            _stageWindow._objectChapterLabel = TextNode("ChapterType", _stage);
            _stageWindow._objectChapterNameLabel = TextNode("ChapterName", _stage);
            _stageWindow._objectLimitedTimeLabel = TextNode("LimitedTime", _stage, false);
            _stageWindow._objectTitleSort = Node("TitleSort", _stage);
            _stageWindow._objectContainBackgoundMap = SpriteNode("BackgroundMap", _stage);
            _stageWindow._objectWindowffect = Node("WindowEffect", _stage, false);
            _stageWindow._objectWindowLineffect = Node("WindowLineEffect", _stage, false);

            // The stage strip has its own UIPanel and starts hidden. _distance is 120.
            GameObject _grid = Node("StageList", _stage, false);
            CampaignSpinoffItemList _stageList = _grid.AddComponent<CampaignSpinoffItemList>();
            _stageList._uiPanel = _grid.AddComponent<UIPanel>();
            _stageList._objectRewardParent = Node("RewardParent", _stage);
            _stageList._ownerWindow = _stage;
            // The focus label sits on the stage window, not inside the strip.
            _stageList._objectFocusEffect = Label("Focus", _stage, "Selected").gameObject;
            _stageList._distance = 120f;
            _stageWindow._objectGrid = _grid;

            // The spin-off NPC leaves its content label at zero.
            _stageWindow._objectNpcStroy = Npc(_stage, Vector3.zero);

            _stageWindow._transformFirstReward = Node("FirstReward", _stage).transform;
            _stageWindow._objectFirstRewardLabel = Label("FirstRewardLabel", _stage, "First win reward").gameObject;
            _stageWindow._objectClear = Label("Clear", _stage, "Cleared").gameObject;
            _stageWindow._objectCoutionText = TextNode("Caution", _stage, false);
            // The battle button is built inactive, and its UILabel and LabelText are added while
            // it is hidden.
            _stageWindow._objectBattleButton = SpriteNode("BattleButton", _stage, false);
            _stageWindow._objectBattleButton.AddComponent<UILabel>();
            _stageWindow._objectBattleButton.AddComponent<LabelText>();
            // Taps send OnStageBattleClick to the stage window. The two sprite names below are
            // stored on the stage window.
            ButtonMessage(_stageWindow._objectBattleButton, _stage, "OnStageBattleClick");
            _stageWindow._normalButton = "btn_normal";
            _stageWindow._disableButton = "btn_disable";

            _stageWindow._objectMustCharLabel = Label("MustCharLabel", _stage, "Required characters").gameObject;
            // The required character row moves its own Transform, with icons spaced by _distanceX
            // of 50.
            GameObject _mustChar = Node("MustChar", _stage);
            CampaignSpinoffMustChar _mustCharRow = _mustChar.AddComponent<CampaignSpinoffMustChar>();
            _mustCharRow._moveTarget = _mustChar.transform;
            _mustCharRow._distanceX = 50;
            _mustCharRow._objectIconList = new List<GameObject>();
            // Two hidden items, MustCharItem1 and MustCharItem2, are built, each with a "?" info
            // label and scale one, and added to the list in order.
            for (int i = 0; i < 2; ++i)
            {
                GameObject _must = Node("MustCharItem" + (i + 1), _mustChar, false);
                CampaignSpinoffMustCharItem _mustItem = _must.AddComponent<CampaignSpinoffMustCharItem>();
                _mustItem._objectInfo = Label("Info", _must, "?").gameObject;
                _mustItem._iconScale = Vector3.one;
                _mustCharRow._objectIconList.Add(_must);
            }
            _stageWindow._objectMustChar = _mustChar;

            // One starter is shared by the stage window and the chapter select. It sits on an
            // active root, so it wakes before its talk field is set.
            GameObject _starter = Node("CampaignSpinoffStageStarter");
            _starter.AddComponent<CampaignSpinoffStageStarter>()._objectLargeTalkWindow = _talk;
            _stageWindow._objectStageStarter = _starter;
            _chapterSelect._objectStageStarter = _starter;
        }

        /// <summary>
        /// The story book's spin-off tab (job 17): the chapter groups that have talks, each group's
        /// stages with their talk buttons, and the talk book's own large talk and battle script
        /// windows, which the tab finds by name.
        /// </summary>
        static void SpinoffTalkBookWindows()
        {
            GameObject _group = HeldPrefab("Prefabs/StoryTalkBookGUI/SpinoffStoryTalkBookGroupGridItem");
            SpinoffStoryTalkBookGroupGridItem _groupItem = _group.AddComponent<SpinoffStoryTalkBookGroupGridItem>();
            _groupItem._labelGroupTitle = Label("Title", _group);
            _groupItem._spriteBack = Node("Back", _group).AddComponent<UISprite>();
            _groupItem._objectClip = Label("Clip", _group, "Bookmark").gameObject;
            // The bookmark clip is created active and then hidden.
            _groupItem._objectClip.SetActive(false);
            // Unselected groups are grey and selected groups white, top and bottom.
            _groupItem._normalTop = Color.gray;
            _groupItem._normalBot = Color.gray;
            _groupItem._selectTop = Color.white;
            _groupItem._selectBot = Color.white;
            // Each group copy sends OnClickGroup to itself.
            ButtonMessage(_group, _group, "OnClickGroup");

            GameObject _row = HeldPrefab("Prefabs/StoryTalkBookGUI/SpinoffStoryTalkBookListGridItem");
            SpinoffStoryTalkBookListGridItem _rowItem = _row.AddComponent<SpinoffStoryTalkBookListGridItem>();
            _rowItem._objectMapBg = SpriteNode("MapBg", _row);
            _rowItem._objectNpcIcon = SpriteNode("NpcIcon", _row);
            _rowItem._labelTitle = Label("Title", _row);
            _rowItem._objectButtonList = new GameObject[4];
            // The four talk buttons line up with _names: index 0 is Start talk, 1 Battle script, 2
            // Win script and 3 End talk, named Talk1 to Talk4.
            string[] _names = { "Start talk", "Battle script", "Win script", "End talk" };
            for (int i = 0; i < 4; ++i)
            {
                GameObject _talkButton = Label("Talk" + (i + 1), _row, _names[i]).gameObject;
                _talkButton.AddComponent<Collider>();
                _talkButton.AddComponent<StoryTalkBookButton>()._objectClip = Label("Clip", _talkButton, "Bookmark").gameObject;
                // Find returns the Clip label just given to StoryTalkBookButton, so this hides the
                // same object the component holds.
                _talkButton.transform.Find("Clip").gameObject.SetActive(false);
                // The talk button is hidden after its Collider and component are added.
                _talkButton.SetActive(false);
                _rowItem._objectButtonList[i] = _talkButton;
            }

            // The " - Modal" suffix keeps this window's name apart from the arena's
            // LargeTalkWindow, so Root lookups by exact name still find the arena's window.
            GameObject _talk = Node("LargeTalkWindow - Modal", null, false);
            LargeTalkWindow _talkWindow = _talk.AddComponent<LargeTalkWindow>();
            _talkWindow._labelName = Label("Name", _talk);
            _talkWindow._labelText = Label("Text", _talk);
            // Next sends OnClickNext to the modal talk window itself.
            MessageButton("TalkBookNext", _talk, "Next", _talk, "OnClickNext");
            Reachable(_talk);
            GameObject _script = Node("BattleScriptWindow - Modal", null, false);
            BattleScriptWindow _scriptWindow = _script.AddComponent<BattleScriptWindow>();
            // The script window's background sprite is on its own root.
            _scriptWindow._spriteBackground = _script.AddComponent<UISprite>();
            _scriptWindow._labelName = Label("Name", _script);
            _scriptWindow._labelText = Label("Text", _script);
            MessageButton("ScriptNext", _script, "Next", _script, "OnClickNext");
            Reachable(_script);

            // Root returns null if StoryModeWindows has not run, and GetComponent then throws, so
            // this builder must follow it.
            GameObject _contents = Root("StoryModeWindow").GetComponent<LobbyMainWindow>()._objectContents;
            // The contain is built inactive and switched on after wiring. It still lies under the
            // inactive story window, so its scripts wake when that window opens.
            GameObject _contain = Node("SpinoffTalkBook", _contents, false);
            SpinoffStoryTalkBookContain _talkBook = _contain.AddComponent<SpinoffStoryTalkBookContain>();
            _talkBook._objectGroupGridPanel = Node("GroupPanel", _contain, false);
            _talkBook._objectGroupGridList = Node("GroupList", _contain, false);
            _talkBook._objectGroupGridList.AddComponent<UIWrapContent>().itemSize = 80;
            _talkBook._objectGroupGridList.AddComponent<SpinoffStoryTalkBookGroupList>();
            _talkBook._objectStoryTalkItemGridPanel = Node("ItemPanel", _contain, false);
            // Unlike the group list, the item list node starts active.
            _talkBook._objectStoryTalkItemGridList = Node("ItemList", _contain);
            _talkBook._objectStoryTalkItemGridList.AddComponent<UIWrapContent>().itemSize = 100;
            _talkBook._objectStoryTalkItemGridList.AddComponent<SpinoffStoryTalkBookGridListItem>();
            _contain.SetActive(true);

            // The spin-off tab, left as a bare label, gets a UIButtonMessage that sends
            // SelectWindow to this contain.
            GameObject _tab = _contents.transform.Find("SpinoffTab").gameObject;
            ButtonMessage(_tab, _contain, "SelectWindow");
        }

        /// <summary>
        /// Scene 7, the battle (LoadingManager's LT_BATTLE_VIEW): the battle stand-in "Battle" with
        /// the two teams' sides, the battle UI, and the result steps' GameResultStepManager (with the
        /// voice player beside it) and its talk window, star and illustration holders, result window and received goods list, the
        /// level-up window and the new chapter box.
        /// </summary>
        static void BuildBattleView()
        {
            // MessageBox comes first, for the FindObjectManager that NewChapterMessageBox's
            // Reachable needs. The prefabs come next, because the objects built afterwards name
            // their atlases and sprites.
            MessageBox();
            BattlePrefabs();
            Node("BackButtonChecker").AddComponent<BackButtonChecker>();

            GameObject _battleUI = Node("BattleUI");
            Label("Info", _battleUI, "Battle: type Battle Win or Battle Lose");
            // The atlas and sprite names match the BattleUI atlas registered in BattlePrefabs,
            // whose sprite list contains icon_turn.
            NguiAtlasAttach _turnIcon = Node("TurnIcon", _battleUI).AddComponent<NguiAtlasAttach>();
            _turnIcon._atlasName = "BattleUI";
            _turnIcon._spriteName = "icon_turn";

            GameObject _result = Node("GameResult");
            // The result manager sits on an active root node, so its Awake runs before these
            // fields are set.
            GameResultStepManager _manager = _result.AddComponent<GameResultStepManager>();
            _manager._objectFadeOut = Node("FadeOut", _result, false);
            // MainCamera is a plain root node; only its Transform is handed over.
            _manager._transformMainCamera = Node("MainCamera").transform;
            _manager._transformPanel30 = Node("Panel30", _result).transform;
            _manager._transformBattleResultAniStar = Node("ResultStar", _result, false).transform;
            _manager._transformBattleResultAniChar = Node("ResultChar", _result, false).transform;
            // The manager's list of objects to deactivate holds only the battle UI.
            _manager._objectInActiveArray = new GameObject[] { _battleUI };
            // The audio source and the voice player sit beside the result manager on the same
            // node.
            _result.AddComponent<AudioSource>();
            _result.AddComponent<BattleVoicePlayer>();

            GameObject _script = Node("BattleScriptWindow", null, false);
            BattleScriptWindow _scriptWindow = _script.AddComponent<BattleScriptWindow>();
            _scriptWindow._labelName = Label("Name", _script);
            _scriptWindow._labelText = Label("Text", _script);
            _scriptWindow._spriteBackground = _script.AddComponent<UISprite>();
            _manager._objectBattleScriptWindow = _script;

            GameObject _window = Node("ResultWindow", null, false);
            GameResultWindow _resultWindow = _window.AddComponent<GameResultWindow>();
            _resultWindow._objectGameResultStepManager = _result;
            _resultWindow._labelResult = Label("Result", _window);
            _resultWindow._labelCurrency = Label("Currency", _window);
            GameObject _banner = Node("ResultBanner", _window);
            SpriteAttach _bannerAttach = _banner.AddComponent<SpriteAttach>();
            _bannerAttach._spr = _banner.AddComponent<UISprite>();
            // The banner holds two sprite names of the BattleUI atlas, both listed in that atlas
            // in BattlePrefabs.
            _bannerAttach._spriteKor = "BattleUI*result_banner_kor";
            _bannerAttach._spriteGL = "BattleUI*result_banner_gl";
            // The lobby button sends LoadLobby to the result manager's node, not to the window,
            // and starts hidden.
            _resultWindow._objectLobbyButton = MessageButton("LobbyButton", _window, "Lobby", _result, "LoadLobby");
            _resultWindow._objectLobbyButton.SetActive(false);
            _manager._objectResultWindow = _window;

            GameObject _rewards = Node("AllReciveResult", _window);
            AllReciveResult _allRecive = _rewards.AddComponent<AllReciveResult>();
            _allRecive._objectGrid = Node("Grid", _rewards);
            // The received goods grid places rows 60 apart.
            _allRecive._objectGrid.AddComponent<UIWrapContent>().itemSize = 60;
            _allRecive._objectGrid.AddComponent<AllReciveResultGrid>();
            // GameResultReward also points back to the result manager.
            _rewards.AddComponent<GameResultReward>()._objectGameResultStepManager = _result;
            Label("ButtonOk", _rewards, "OK");
            _manager._objectResultResward = _rewards;

            // The level-up root is active, but its View child starts hidden.
            GameObject _levelUp = Node("LevelUpWindow");
            LevelUpWindow _levelUpWindow = _levelUp.AddComponent<LevelUpWindow>();
            _levelUpWindow._objectView = Node("View", _levelUp, false);
            Label("Title", _levelUpWindow._objectView, "Level up!");
            _levelUpWindow._labelLevel = Label("Level", _levelUpWindow._objectView);
            Label("ButtonOk", _levelUpWindow._objectView, "OK");

            // One array is passed three times, so the box's three colour fields share it. All five
            // entries are white.
            Color[] _white = new Color[] { Color.white, Color.white, Color.white, Color.white, Color.white };
            NewChapterMessageBox(_white, _white, _white);

            GameObject _battle = Node("Battle");
            // The Battle node's component holds both team parents and the result manager.
            BattleStandIn _standIn = _battle.AddComponent<BattleStandIn>();
            _standIn._transformBlueTeam = Node("BlueTeam", _battle).transform;
            _standIn._transformRedTeam = Node("RedTeam", _battle).transform;
            _standIn._objectGameResult = _result;
            // The ready windows and the arena view are built last because they take the Battle
            // node and the battle UI.
            BattleReadyWindows(_battle);
            ArenaBattleView(_battle, _battleUI);
        }

        /// <summary>
        /// What the battle scene loads as the asset bundles would hold it: the battle character
        /// (its clips' Animation, bone parent, additive image, buff icon with its turn and magic
        /// counts, a shadow from a sprite collection), the bones and clips that the character table
        /// names, the result stars and effects, the stages' and the characters' result
        /// illustrations with the voice table's result lines, the received goods row with its icons,
        /// and the atlases and sprite collections that the attach scripts read.
        /// </summary>
        static void BattlePrefabs()
        {
            GameObject _char = HeldPrefab("Prefabs/Battle/BattleChar");
            Label("Name", _char);
            // The character prefab has three scripts on one root: animation, with its Animation on
            // a child; bones, with a hidden additive node; and buffs, with hidden buff and debuff
            // sprites.
            BattleCharAnim _anim = _char.AddComponent<BattleCharAnim>();
            _anim._animationParent = Node("Anim", _char).AddComponent<Animation>();
            BattleCharBone _bone = _char.AddComponent<BattleCharBone>();
            _bone._objectBoneParent = Node("Bone", _char);
            _bone._objectCharAdditive = Node("Additive", _char, false);
            BattleCharBuff _buff = _char.AddComponent<BattleCharBuff>();
            _buff._objectBuff = SpriteNode("Buff", _char, false);
            _buff._objectDeBuff = SpriteNode("DeBuff", _char, false);
            _buff._objectBuffCount = Node("BuffCount", _char, false);
            // The turn and magic counts are tk2d text meshes inside the hidden BuffCount node.
            _buff._tk2dTextMeshBuffCount = Node("Turns", _buff._objectBuffCount).AddComponent<tk2dTextMesh>();
            _buff._tk2dTextMeshMagicValueCount = Node("Magic", _buff._objectBuffCount).AddComponent<tk2dTextMesh>();
            // The infinity label "oo" is created active and then hidden.
            _buff._objectBuffInfinity = Label("Infinity", _buff._objectBuffCount, "oo").gameObject;
            _buff._objectBuffInfinity.SetActive(false);
            // The shadow's atlas and sprite names match the BattleEffect collection registered
            // below with the sprite shadow.
            AtlasAttach _shadow = Node("Shadow", _char).AddComponent<AtlasAttach>();
            _shadow._atlasName = "BattleEffect";
            _shadow._spriteName = "shadow";

            // These paths begin with "Prefab/", not "Prefabs/", so bone_knight is registered as
            // "Prefab/bone_knight" and its node is named bone_knight.
            foreach (string _name in new string[] { "bone_knight", "bone_mage", "bone_beast" })
                HeldPrefab("Prefab/" + _name).AddComponent<Animation>();
            foreach (string _name in new string[] { "anim_idle", "anim_idle_red", "anim_cast", "anim_die", "anim_dodge", "anim_escape" })
            {
                AnimationClip _clip = new AnimationClip();
                _clip.name = _name;
                // Both anim_idle and anim_idle_red start with "anim_idle" and loop; the other four
                // play once.
                _clip.wrapMode = _name.StartsWith("anim_idle") ? WrapMode.Loop : WrapMode.Once;
                // Each clip is registered under "Anim/" plus its name, for example
                // "Anim/anim_cast".
                Engine.RegisterResource("Anim/" + _name, _clip);
            }
            // Each pair is a path tail and the label text shown on that effect. The two particle
            // effects get empty text.
            string[][] _effects = new string[][]
            {
                new string[] { "result_effect_star_1", "1 star" }, new string[] { "result_effect_star_2", "2 stars" },
                new string[] { "result_effect_star_3", "3 stars" }, new string[] { "result_effect_win", "Win" },
                new string[] { "result_effect_lose", "Lose" }, new string[] { "result_effect_battle_end", "Battle end" },
                new string[] { "result_particle_win", "" }, new string[] { "result_particle_lose", "" },
            };
            foreach (string[] _effect in _effects)
                HeldPrefab("Prefab/" + _effect[0]).AddComponent<UILabel>().text = _effect[1];
            // The four illustration prefabs all carry the same label text.
            foreach (string _name in new string[] { "result_illust_char_elin1", "result_illust_char_elin2", "result_illust_char_elin3", "result_illust_char_elin_lose" })
                HeldPrefab("Prefabs/Npc/" + _name).AddComponent<UILabel>().text = "Captain Elin";
            // A three-star win may show one of the user's characters: a blank figure for each one of the table.
            foreach (CharBasic _charBasic in (XmlManager.LoadXML("CharBasicList", typeof(CharBasicList)) as CharBasicList)._itemList)
                HeldPrefab("Prefabs/Npc/" + _charBasic.GetCharDesignBasic(0)._npcPrefeb).AddComponent<UILabel>().text = _charBasic._name;
            // One AudioClip is made for each voice entry, named after its battle result name and
            // registered under "Sound/" plus that name.
            foreach (CharacterVoiceBasic _voice in CharacterVoiceData.Data._itemList)
                Engine.RegisterResource("Sound/" + _voice._battleResult, new AudioClip { name = _voice._battleResult });

            GameObject _row = HeldPrefab("Prefabs/AllReciveResult/AllReciveResultGridItem");
            AllReciveResultGridItem _item = _row.AddComponent<AllReciveResultGridItem>();
            _item._labelItemInfo = Label("Info", _row);
            // _iconScale has 21 entries, all Vector3.one.
            _item._iconScale = Enumerable.Repeat(Vector3.one, 21).ToArray();
            // Each goods row sends OnClickShow to itself.
            ButtonMessage(_row, _row, "OnClickShow");

            // The icon prefabs are registered again for this scene's received goods rows.
            CharIconPrefab("Prefabs/Icon/CharSimpleIcon");
            CurrencyIconPrefab();
            ItemIconPrefabs();

            // These sprite names are the ones the attach scripts in this scene ask for: shadow for
            // the character's shadow, icon_turn for the turn icon, and the two banner names for
            // the result banner. A rename on one side needs the same rename on the other.
            HeldPrefab("Atlas/BattleEffect/BattleEffect").AddComponent<tk2dSpriteCollectionData>().spriteNames = new List<string> { "shadow" };
            HeldPrefab("Atlas/EffectDummy/EffectDummy").AddComponent<tk2dSpriteCollectionData>().spriteNames = new List<string> { "dummy" };
            HeldPrefab("Atlas/BattleUI/BattleUI").AddComponent<UIAtlas>().spriteNames = new List<string> { "icon_turn", "result_banner_kor", "result_banner_gl" };
        }

        /// <summary>
        /// The lobby's attendance window (FestivalManager pops it up on entry when the login reply
        /// says today's reward is due; `FestivalButton Open 2` stands for the festival list that
        /// opens it), the web view stand-in, the newbie tutorial (`TutorialButton Open N` opens
        /// tutorial N) and, in the special-mode window, the background repeat battle's starter.
        /// </summary>
        static void LobbyFestivalTutorialAndBackgroundWindows(GameObject _specialModeWindow)
        {
            // The attendance window is an inactive root.
            GameObject _window = Node("AttendanceChekWindow", null, false);
            Label("Title", _window, "Attendance");
            GameObject _list = Node("AttendanceItemList", _window);
            AttendanceItemList _itemList = _list.AddComponent<AttendanceItemList>();
            _itemList._objectAttendanceWindow = _window;
            // One label is made per day, Day1 up to Day WEEK_DAYS. With WEEK_DAYS at 7 this gives
            // Day1 to Day7; at 0 it gives an empty array.
            _itemList._labelItems = Enumerable.Range(1, AttendanceRewardData.WEEK_DAYS).Select(i => Label("Day" + i, _list)).ToArray();
            AttendanceChekWindow _attendance = _window.AddComponent<AttendanceChekWindow>();
            _attendance._objectAttendanceItemList = _list;
            // Four week tabs, Week1 to Week4, are made. Each is a text node that also gets a
            // SpriteChanger and a UISprite after creation.
            _attendance._objectWeekTab = Enumerable.Range(1, 4).Select(i => { GameObject _tab = TextNode("Week" + i, _window); _tab.AddComponent<SpriteChanger>(); _tab.AddComponent<UISprite>(); return _tab; }).ToArray();
            Label("ButtonClose", _window, "Close");
            // FestivalManager sits on an active root and holds the attendance window.
            Node("FestivalManager").AddComponent<FestivalManager>()._objectAttendanceWindow = _window;
            Node("WebViewManager").AddComponent<WebViewManager>();
            // The festival opener uses the same OpenWindow message and festival lookup as the
            // six-star opener, but targets the attendance window.
            OpenerNode("FestivalButton", _window, Message("OpenWindow", n => FestivalData.GetFestivalDataBasic(n)));

            // The tutorial manager is an inactive root, so it wakes only when something shows it.
            _window = Node("NewbieTutorialManager", null, false);
            NewbieTutorialManager _tutorial = _window.AddComponent<NewbieTutorialManager>();
            _tutorial._objectHelpPopUp = Node("HelpPopUp", _window);
            // SpriteNode returns the node, so GetComponent fetches the UISprite it added.
            _tutorial._spriteNpcIcon = SpriteNode("NpcIcon", _tutorial._objectHelpPopUp).GetComponent<UISprite>();
            _tutorial._labelNpcName = Label("NpcName", _tutorial._objectHelpPopUp);
            _tutorial._labelScriptText = Label("Text", _tutorial._objectHelpPopUp);
            _tutorial._objectFoucs = Node("Focus", _window);
            _tutorial._objectFoucs.AddComponent<TutorialFocus>();
            // The Guide node's Transform is the parent stored for the tutorial's guide objects.
            _tutorial._objectPrefasPrent = Node("Guide", _window).transform;
            // GuideArrow is a held prefab with a "Look here" label child.
            Label("GuideArrow", HeldPrefab("Prefabs/Guide/GuideArrow"), "Look here");
            Label("ButtonReplay", _window, "Replay");
            // The opener passes the tutorial number n unchanged.
            OpenerNode("TutorialButton", _window, Message("SetUpTutorial", n => n));

            GameObject _contents = _specialModeWindow.GetComponent<LobbyMainWindow>()._objectContents;
            // The background battle button and its state label both go into the special modes
            // window's contents. The label is a sibling of the button, not a child.
            GameObject _starter = Label("BackgroundBattleButton", _contents, "Repeat in the background").gameObject;
            _starter.AddComponent<BackgroundBattleStarter>()._label = Label("BackgroundBattleState", _contents);
        }

        /// <summary>
        /// The battle ready screen of a campaign or spin-off stage, over the battle until its start:
        /// the main buttons, the state tip, the sort window with a button a sort, the user's
        /// characters, the saved deck slots with the name field, and the bonus experience tooltip
        /// that `BonusExpButton Open CODE` opens.
        /// </summary>
        static void BattleReadyWindows(GameObject _battle)
        {
            // The ready window is an active root and holds the Battle node.
            GameObject _window = Node("BattleReadyExtendWindow");
            BattleReadyExtendWindow _ready = _window.AddComponent<BattleReadyExtendWindow>();
            _ready._objectBattle = _battle;

            GameObject _buttons = Node("MainButtons", _window);
            BattleReadyExtendMainButtons _main = _buttons.AddComponent<BattleReadyExtendMainButtons>();
            // The local builder makes a plain label when no function is given, or otherwise a
            // MessageButton that sends the function to the ready window's node. Either way the
            // object gets a BattleReadyButton named after its text, so several buttons share the
            // names "Save" and "Revert".
            Func<string, string, string, GameObject> _button = (_name, _text, _function) =>
            {
                GameObject _object = _function == null ? Label(_name, _buttons, _text).gameObject : MessageButton(_name, _buttons, _text, _window, _function);
                _object.AddComponent<BattleReadyButton>()._name = _text;
                return _object;
            };
            // Only Start, Characters and Decks send a message; the rest are plain labels.
            _main._objectStartButton = _button("StartButton", "Start", "OnClickStart");
            _main._objectCharChange = _button("CharChangeButton", "Characters", "OnClickCharChange");
            _main._objectSequence = _button("SequenceButton", "Turns", null);
            _main._objectSetEffect = _button("SetEffectButton", "Set effect", null);
            _main._objectFriend = _button("FriendButton", "Friend", null);
            _main._objectCustomBatch = _button("CustomBatchButton", "Placing", null);
            _main._objectSaveDeck = _button("SaveDeckButton", "Decks", "OnClickSaveDeck");
            _main._objectDuelDeckSave = _button("DuelDeckSaveButton", "Save", null);
            _main._objectDuelDeckRevert = _button("DuelDeckRevertButton", "Revert", null);
            _main._objectTerritorialDefenceSave = _button("TerritorialDefenceSaveButton", "Save", null);
            _main._objectTerritorialDefenceRevert = _button("TerritorialDefenceRevertButton", "Revert", null);
            _main._objectGuildwarDefenceSave = _button("GuildwarDefenceSaveButton", "Save", null);
            _main._objectGuildwarDefenceRevert = _button("GuildwarDefenceRevertButton", "Revert", null);
            _main._objectAutoDeckBatchButton = _button("AutoDeckBatchButton", "Auto", null);
            _main._objectBattleRepeatButton = _button("BattleRepeatButton", "Repeat", null);
            _main._objectPartyRaidRefreshButton = _button("PartyRaidRefreshButton", "Refresh", null);
            // This reads every child of MainButtons in child order, so it must come after the last
            // button is added. With the sixteen buttons above, it yields sixteen Transforms.
            _main._transformButtons = Enumerable.Range(0, _buttons.transform.childCount).Select(i => _buttons.transform.GetChild(i)).ToArray();
            // The selected buttons are the first seven, Start through Decks.
            _main._objectSelectedButtons = new GameObject[] { _main._objectStartButton, _main._objectCharChange, _main._objectSequence, _main._objectSetEffect,
                _main._objectFriend, _main._objectCustomBatch, _main._objectSaveDeck };
            // _nextPosition is 60 down.
            _main._nextPosition = new Vector3(0f, -60f, 0f);

            GameObject _tip = Node("StateTip", _window);
            BattleReadyExtendStateTip _stateTip = _tip.AddComponent<BattleReadyExtendStateTip>();
            _stateTip._labelHelp = Label("Help", _tip);
            _stateTip._objectBattleReadyTip = _tip;
            _ready._objectStateTip = _tip;
            _ready._objectMainButtons = _buttons;

            GameObject _sort = Node("SortWindow", _window);
            BattleReadyExtendInvenSortWindow _sortWindow = _sort.AddComponent<BattleReadyExtendInvenSortWindow>();
            _sortWindow._objectBattleReadyExtendWindow = _window;
            // _invenFriendCount is 2.
            _sortWindow._invenFriendCount = 2;
            string[] _sortNames = { "Star", "Level", "Cost", "Must" };
            // Each sort type is cast from the name's index: Star is 0, Level 1, Cost 2 and Must 3.
            // Reordering _sortNames changes which CharSortType each button carries.
            _sortWindow._objectButtonList = _sortNames.Select((_name, i) =>
            {
                GameObject _object = Label("Sort" + _name, _sort, _name).gameObject;
                BattleReadyExtendInvenSortButton _sortButton = _object.AddComponent<BattleReadyExtendInvenSortButton>();
                _sortButton._sortType = (CharSortType)i;
                _sortButton._name = _name;
                _sortButton._objectSortWindow = _sort;
                return _object;
            }).ToArray();
            _ready._objectSortWindow = _sort;

            // The character and deck slot lists are single labels. The deck name field is a
            // UIInput with no label assigned here.
            _ready._labelCharList = Label("CharList", _window);
            _ready._labelDeckSlotList = Label("DeckSlotList", _window);
            _ready._inputDeckName = Node("DeckNameInput", _window).AddComponent<UIInput>();
            // Buy a slot sends OnClickBuySlot to the ready window.
            MessageButton("BuySlotButton", _window, "Buy a slot", _window, "OnClickBuySlot");

            GameObject _tooltip = Node("BonusExpToolTip", null, false);
            BonusExpToolTip _bonus = _tooltip.AddComponent<BonusExpToolTip>();
            // The tooltip starts with an empty item list. Its items come from the
            // BonusExpTooltipItem prefab with an Exp label and a Line node.
            _bonus._objectBonusExpList = new List<GameObject>();
            _bonus._transformItemparent = Node("Items", _tooltip).transform;
            _bonus._sprBackGround = _tooltip.AddComponent<UISprite>();
            Label("ButtonClose", _tooltip, "Close");
            GameObject _item = HeldPrefab("Prefabs/CampaignGUI/BonusExpTooltipItem");
            BonusExpTooltipItem _itemScript = _item.AddComponent<BonusExpTooltipItem>();
            _itemScript._labelExp = Label("Exp", _item);
            _itemScript._objectLine = Node("Line", _item);
            // The opener sits on an active root node and holds the tooltip.
            Node("BonusExpButton").AddComponent<BonusExpOpener>()._window = _tooltip;
        }

        /// <summary>
        /// The arena battle's placing turns in the battle scene: ArenaBattleManager with the turn
        /// guide (banner, units left, end-turn button, the opponent's progress), the pick order's
        /// slots and the emoticon picker with its anchors over each team; and the replay of a
        /// recorded match: ArenaHistoryBattleManager with its intro effect and the auto and manual
        /// step buttons. Each script's object is filled in while inactive, so it wakes wired.
        /// </summary>
        static void ArenaBattleView(GameObject _battle, GameObject _battleUI)
        {
            GameObject _slot = HeldPrefab("Prefabs/ArenaGUI/ArenaBattleSequenceItem");
            ArenaBattleSequenceItem _slotItem = _slot.AddComponent<ArenaBattleSequenceItem>();
            _slotItem._objectSequenceText = TextNode("Number", _slot);
            _slotItem._objectSequenceBackground = SpriteNode("Background", _slot);
            _slotItem._objectFocus = Label("Focus", _slot, "*").gameObject;
            // The slot's three sprite names follow the "atlas*sprite" form.
            _slotItem._firstSequence = "ArenaGUI*sequence_first";
            _slotItem._normalSequence = "ArenaGUI*sequence_normal";
            _slotItem._disableSequence = "ArenaGUI*sequence_disable";
            HeldPrefab("Prefabs/ArenaGUI/ArenaBattleEmoticonGridItem").AddComponent<ArenaBattleEmoticonGridItem>();
            // Each pair is a path tail and its text, so emoticon_hello is registered as
            // "Prefab/emoticon_hello" and labelled "Hello!".
            foreach (string[] _emoticon in new[] { new[] { "emoticon_hello", "Hello!" }, new[] { "emoticon_good", "Nice move!" }, new[] { "emoticon_angry", "Grr!" } })
                HeldPrefab("Prefab/" + _emoticon[0]).AddComponent<UILabel>().text = _emoticon[1];
            HeldPrefab("Prefabs/Effect/ArenaHistoryMatchEffect").AddComponent<UILabel>().text = "Replay";

            // The guide is wired while inactive and switched on at the end. BattleUI is an active
            // root, so the guide's scripts wake at that moment with every field set.
            GameObject _guide = Node("ArenaBattleGuideContain", _battleUI, false);
            ArenaBattleGuideContain _guideContain = _guide.AddComponent<ArenaBattleGuideContain>();
            // The guide's ready window field takes the Battle node.
            _guideContain._objectBattleReadyExtendWindow = _battle;
            _guideContain._objectMyTurn = Label("MyTurn", _guide, "Your turn!").gameObject;
            _guideContain._objectProgressGuideText = TextNode("ProgressGuide", _guide);
            // ArenaCharPlacer sits on the progress guide text and holds the Battle node.
            _guideContain._objectProgressGuideText.AddComponent<Launcher.ArenaCharPlacer>()._objectBattle = _battle;
            _guideContain._objectTurnEndButton = MessageButton("TurnEndButton", _guide, "End turn", _guide, "OnClickTurnEnd");
            _guideContain._objectEnemyTurnProgress = TextNode("EnemyTurnProgress", _guide);
            _guide.SetActive(true);

            GameObject _sequence = Node("ArenaBattleSequenceContain", _battleUI, false);
            ArenaBattleSequenceContain _sequenceContain = _sequence.AddComponent<ArenaBattleSequenceContain>();
            // Blue slots start at x -300 and red slots at x 300, 40 apart.
            _sequenceContain._gapWidth = 40f;
            _sequenceContain._blueStartPos = new Vector3(-300f, 0f, 0f);
            _sequenceContain._redStartPos = new Vector3(300f, 0f, 0f);
            _sequence.SetActive(true);

            GameObject _emoticons = Node("ArenaBattleEmoticonContain", _battleUI, false);
            ArenaBattleEmoticonContain _emoticonContain = _emoticons.AddComponent<ArenaBattleEmoticonContain>();
            _emoticonContain._objectEmoticonSelectWindow = Node("EmoticonSelectWindow", _emoticons, false);
            // The emoticon select window starts hidden, and its own Transform is the icon parent.
            _emoticonContain._transformIconParent = _emoticonContain._objectEmoticonSelectWindow.transform;
            _emoticonContain._objectEmoticonButton = MessageButton("EmoticonButton", _emoticons, "Emoticon", _emoticons, "OpenEmoticonSelectWindow");
            _emoticonContain._transformBlueEmoticon = Node("BlueEmoticon", _emoticons).transform;
            _emoticonContain._transformRedEmoticon = Node("RedEmoticon", _emoticons).transform;
            _emoticons.SetActive(true);

            GameObject _manager = Node("ArenaBattleManager", null, false);
            ArenaBattleManager _arenaBattleManager = _manager.AddComponent<ArenaBattleManager>();
            _arenaBattleManager._objectBattle = _battle;
            // The turn UI list holds the guide and the pick order, both already switched on.
            _arenaBattleManager._objectTurnUIList = new GameObject[] { _guide, _sequence };
            // The manager wakes here, once its Battle node and turn UI list are set.
            _manager.SetActive(true);

            GameObject _controller = Node("ArenaBattleHistoryController", null, false);
            // The history controller is built inactive and stays inactive; this method never
            // switches it on.
            ArenaBattleHistoryController _historyController = _controller.AddComponent<ArenaBattleHistoryController>();
            _historyController._objectAutoButton = MessageButton("AutoButton", _controller, "Auto", _controller, "OnClickAutoButton");
            _historyController._objectAutoActiveEffect = Node("AutoOn", _controller, false);
            Label("Text", _historyController._objectAutoActiveEffect, "(auto on)");
            // The manual button's own label is empty, and its text goes in a Text child.
            _historyController._objectManualButton = MessageButton("ManualButton", _controller, "", _controller, "OnClickManualButton");
            _historyController._objectManualButtonText = TextNode("Text", _historyController._objectManualButton);
            _historyController._objectManualActiveEffect = Node("ManualOn", _controller, false);
            Label("Text", _historyController._objectManualActiveEffect, "(manual on)");
            // The Next turn icon is nested in the manual button, sends the same
            // OnClickManualButton, and starts hidden.
            _historyController._objectManualNextIcon = MessageButton("NextIcon", _historyController._objectManualButton, "Next turn >", _controller, "OnClickManualButton");
            _historyController._objectManualNextIcon.SetActive(false);

            GameObject _replay = Node("ArenaHistoryBattleManager", null, false);
            ArenaHistoryBattleManager _historyManager = _replay.AddComponent<ArenaHistoryBattleManager>();
            // The game manager field and the ready window field both take the Battle node.
            _historyManager._objectGameManager = _battle;
            _historyManager._objectBattleReadyWindow = _battle;
            // WidgetMain is a hidden node under the battle UI.
            _historyManager._objectWidgetMain = Node("WidgetMain", _battleUI, false);
            _historyManager._objectArenaBattleHistoryController = _controller;
            _historyManager._transformBattleReadyHighPanel = Node("BattleReadyHighPanel", _replay).transform;
            // The replay manager is switched on last, once its controller and panels exist.
            _replay.SetActive(true);
        }

        /// <summary>
        /// The arena's battle history: the detail window of a record, opened from the history list
        /// that stands in for the missing screen (`ArenaHistoryButton Open N`), with the usable
        /// character icons that it instantiates.
        /// </summary>
        static void ArenaHistoryWindows(GameObject _arenaContents)
        {
            GameObject _icon = HeldPrefab("Prefabs/ArenaGUI/ArenaUsableCharIcon");
            // Each usable character icon copy has one name label.
            _icon.AddComponent<UsableCharIcon>()._label = Label("Name", _icon);

            GameObject _window = Node("ArenaBattleHistoryDetailWindow", null, false);
            ArenaBattleHistoryDetailWindow _detail = _window.AddComponent<ArenaBattleHistoryDetailWindow>();
            _detail._objectTitle = TextNode("Title", _window);
            // The blue and red sides mirror each other: ID, rank, a rating sort node holding the
            // rating text, and a parent for usable character icons.
            _detail._objectBlueID = TextNode("BlueID", _window);
            _detail._objectBlueRank = TextNode("BlueRank", _window);
            _detail._objectBlueRatingSort = Node("BlueRatingSort", _window);
            _detail._objectBlueRating = TextNode("BlueRating", _detail._objectBlueRatingSort);
            _detail._transformBlueUsableChar = Node("BlueUsableChar", _window).transform;
            _detail._objectRedID = TextNode("RedID", _window);
            _detail._objectRedRank = TextNode("RedRank", _window);
            _detail._objectRedRatingSort = Node("RedRatingSort", _window);
            _detail._objectRedRating = TextNode("RedRating", _detail._objectRedRatingSort);
            _detail._transformRedUsableChar = Node("RedUsableChar", _window).transform;
            // The show button's own label is empty, and its text goes in a Text child. Taps send
            // OnClickShowHistory to the detail window.
            _detail._objectShowButton = MessageButton("ShowHistoryButton", _window, "", _window, "OnClickShowHistory");
            _detail._objectShowButtonText = TextNode("Text", _detail._objectShowButton);
            MessageButton("HistoryCloseButton", _window, "Close", _window, "OnClickClose");

            GameObject _list = Label("ArenaHistoryButton", _arenaContents, "History").gameObject;
            // The History label in the arena contents carries ArenaHistoryList, which holds the
            // detail window.
            _list.AddComponent<Launcher.ArenaHistoryList>()._window = _window;
        }
    }
}
