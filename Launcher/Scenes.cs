// The scenes of the build, made in code as the editor would make them: each builds its GameObjects
// and components and wires their public fields.
using System;
using System.Collections.Generic;
using System.Linq;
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
            Engine.RegisterScene((int)ESceneIndex.GAME_LOBBY, "GameLobby", BuildGameLobby);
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

            GameObject _analytics = Node("GoogleAnalyticsManager", null, false);
            _analytics.AddComponent<GoogleAnalyticsManager>()._googleAnalyticsPrefab = Node("GAv3", Node("Prefabs", null, false));
            _analytics.GetComponent<GoogleAnalyticsManager>()._googleAnalyticsPrefab.AddComponent<GoogleAnalyticsV3>();
            _analytics.SetActive(true);

            GameObject _manager = Node("AppPatchManager");
            AppPatchManager _patchManager = _manager.AddComponent<AppPatchManager>();
            _patchManager._objectApppatchScenes = _scenes;
            _patchManager._objectMsgBox = _messageBox;
            _patchManager._objectDataWarning = _warning;
            _warningBox._objectAppPatchManager = _manager;
        }

        static GameObject LoginButton(string _name, PlatformLoginType _loginType, string _text)
        {
            UILabel _label = Label(_name, null, _text);
            _label.gameObject.SetActive(false);
            _label.gameObject.AddComponent<PlatformLoginButton>()._loginType = _loginType;
            return _label.gameObject;
        }

        /// <summary>
        /// The title: LoginInterface with its update prompt, permission notice and login buttons.
        /// </summary>
        static void BuildGameTitle()
        {
            Node("PluginManager").AddComponent<BrowndustPluginManager>();
            MessageBox();

            GameObject _login = Node("LoginInterface");
            LoginInterface _loginInterface = _login.AddComponent<LoginInterface>();

            GameObject _version = Node("AppVersionWarningWindow", null, false);
            AppVersionWarningWindow _versionWindow = _version.AddComponent<AppVersionWarningWindow>();
            _versionWindow._objectLoginInterface = _login;
            _versionWindow._labelText = Label("Text", _version);
            _versionWindow._labelBigOK = Label("ButtonBigOk", _version);
            _versionWindow._objectBigOK = _versionWindow._labelBigOK.gameObject;
            _versionWindow._labelOK = Label("ButtonOk", _version);
            _versionWindow._objectOK = _versionWindow._labelOK.gameObject;
            _versionWindow._labeX = Label("ButtonX", _version);
            _versionWindow._objectX = _versionWindow._labeX.gameObject;

            GameObject _notice = Node("AndroidPermissionNotiWindow", null, false);
            AndroidPermissionNotiWindow _noticeWindow = _notice.AddComponent<AndroidPermissionNotiWindow>();
            _noticeWindow._objectSTORAGE = Node("Storage", _notice);
            _noticeWindow._storygeTitle = Label("StorageTitle", _noticeWindow._objectSTORAGE);
            _noticeWindow._storygeText = Label("StorageText", _noticeWindow._objectSTORAGE);
            _noticeWindow._objectACCOUNT = Node("Account", _notice, false);
            _noticeWindow._addressBookTitle = Label("AccountTitle", _noticeWindow._objectACCOUNT);
            _noticeWindow._addressBookText = Label("AccountText", _noticeWindow._objectACCOUNT);
            _noticeWindow._objectAUDIO = Node("Audio", _notice, false);
            _noticeWindow._cameraTitle = Label("AudioTitle", _noticeWindow._objectAUDIO);
            _noticeWindow._cameraText = Label("AudioText", _noticeWindow._objectAUDIO);

            _loginInterface._objectGuestWarningWindow = Node("GuestWarningWindow", null, false);
            _loginInterface._objectAppVersionWarningWindow = _version;
            _loginInterface._objectRequestPermissionWindow = Node("RequestPermissionWindow", null, false);
            _loginInterface._objectAppPermissionNotiWindow = _notice;
            _loginInterface._objectFaceBookLoginButton = LoginButton("FaceBookLoginButton", PlatformLoginType.FACEBOOK, "Facebook");
            _loginInterface._objectGoogleLoginButton = LoginButton("GoogleLoginButton", PlatformLoginType.GOOGLE, "Google");
            _loginInterface._objectGameCenterLoginButton = LoginButton("GameCenterLoginButton", PlatformLoginType.GAMECENTER, "Game Center");
            _loginInterface._objectGuestLoginButton = LoginButton("GuestLoginButton", PlatformLoginType.GUEST, "Guest");
        }

        static Transform Blind(string _name, GameObject _parent, Vector3 _position, string _text)
        {
            UILabel _label = Label(_name, _parent, _text);
            _label.transform.localPosition = _position;
            return _label.transform;
        }

        static GameObject MainWindow(string _name, GameObject _windowManager, string _text, int _depth)
        {
            GameObject _window = Node(_name, null, false);
            _window.AddComponent<WindowDepth>()._penelDepth = _depth;
            LobbyMainWindow _mainWindow = _window.AddComponent<LobbyMainWindow>();
            _mainWindow._objectWindowManager = _windowManager;
            _mainWindow._objectContents = Node("Contents", _window);
            Label("Title", _mainWindow._objectContents, _text);
            return _window;
        }

        static void OpenButton(string _name, GameObject _parent, string _text, GameObject _window)
        {
            _parent = Label(_name, _parent, _text).gameObject;
            _parent.AddComponent<UIButtonActivate>().target = _window;
        }

        /// <summary>
        /// The lobby: LobbyCreator with its four panel groups and main windows, the title bar, and
        /// WindowManager over them.
        /// </summary>
        static void BuildGameLobby()
        {
            MessageBox();

            GameObject _mainInfo = Node("MainInfo");
            _mainInfo.transform.localPosition = new Vector3(0f, 320f, 0f);
            LobbyMainInfo _lobbyMainInfo = _mainInfo.AddComponent<LobbyMainInfo>();
            _lobbyMainInfo._labelTitle = Label("Title", _mainInfo, "Lobby");
            _lobbyMainInfo._titleList = new string[] { "Lobby" };
            _lobbyMainInfo._objectBackButton = Label("BackButton", _mainInfo, "Back").gameObject;
            _lobbyMainInfo._objectBackButton.SetActive(false);
            _lobbyMainInfo._outOffset = new Vector3(0f, 200f, 0f);

            GameObject _windowManager = Node("WindowManager");
            GameObject _lobbyUI = Node("LobbyUI");
            GameObject _creator = Node("LobbyCreator");
            LobbyCreator _lobbyCreator = _creator.AddComponent<LobbyCreator>();
            _lobbyCreator._transformTopBlind = new Transform[] { Blind("TopBlind", _lobbyUI, new Vector3(0f, 260f, 0f), "Mail  Missions  Settings") };
            _lobbyCreator._transformLeftBlind = new Transform[] { Blind("LeftBlind", _lobbyUI, new Vector3(-560f, 0f, 0f), "Events") };
            _lobbyCreator._transformRightBlind = new Transform[] { Blind("RightBlind", _lobbyUI, new Vector3(560f, 0f, 0f), "Arena") };
            GameObject _bottom = Blind("BottomBlind", _lobbyUI, new Vector3(0f, -300f, 0f), "").gameObject;
            _lobbyCreator._transformBottomBlind = new Transform[] { _bottom.transform };
            _lobbyCreator._topStartPos = new Vector3(0f, 200f, 0f);
            _lobbyCreator._leftStartPos = new Vector3(-300f, 0f, 0f);
            _lobbyCreator._rightStartPos = new Vector3(300f, 0f, 0f);
            _lobbyCreator._bottomStartPos = new Vector3(0f, -200f, 0f);
            _lobbyCreator._objectActiveList = new GameObject[] { Label("Notice", _lobbyUI, "Welcome back").gameObject };
            _lobbyCreator._objectActiveList[0].AddComponent<GameObjectTouchDisable>();
            _lobbyCreator._objectActiveList[0].SetActive(false);
            _lobbyCreator._objectMainInfo = _mainInfo;
            _lobbyCreator._objectUiMoveController = Node("UIMoveController");
            _lobbyCreator._objectMainWindowList = new GameObject[]
            {
                MainWindow("SpecialModeWindow", _windowManager, "Special modes", 10),
                MainWindow("SoloDuelHistoryWindow", _windowManager, "Duel history", 20),
                MainWindow("NewStarSoloDuelHistoryWindow", _windowManager, "New star duel history", 30),
            };
            OpenButton("SpecialModeButton", _bottom, "Special modes", _lobbyCreator._objectMainWindowList[0]);
            OpenButton("DuelHistoryButton", _bottom, "Duel history", _lobbyCreator._objectMainWindowList[1]);

            WindowManager _manager = _windowManager.AddComponent<WindowManager>();
            _manager._objectBackground = Node("LobbyBackground");
            _manager._objectLobbyCreator = _creator;
            _manager._objectMainInfo = _mainInfo;
            _manager._objectWindowInActiveList = new GameObject[] { _lobbyUI };

            GameObject _effect = Node("LobbyEffect");
            _effect.AddComponent<GameObjectRotate>()._rotateSpeed = new Vector3(0f, 0f, 30f);
            ArenaWindows(_lobbyCreator._transformRightBlind[0].gameObject, _windowManager);
            CharWindows();

            SettingWindow(_lobbyCreator._transformTopBlind[0].gameObject, _windowManager);
            ArchivesWindow(_bottom, _windowManager);

            AnnounceBox();

            GameObject _promotion = Node("PromotionInfoPopup", null, false);
            _promotion.AddComponent<PromotionInfoPopup>()._labelGoodsName = Label("GoodsName", _promotion);
            Label("ButtonOk", _promotion, "OK");
            Reachable(_promotion);
        }

        /// <summary>
        /// The announcement bar: a point sprite beside the text, in a window that grows with it.
        /// </summary>
        static void AnnounceBox()
        {
            GameObject _box = Node("AnnounceBox", null, false);
            AnnounceBox _announceBox = _box.AddComponent<AnnounceBox>();
            _announceBox._spriteWindow = _box.AddComponent<UISprite>();
            _announceBox._windowHeight = 60;
            _announceBox._labelText = Label("Text", _box);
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
            FindObjectManager _manager = GameObject.Find("FindObjectManager").GetComponent<FindObjectManager>();
            _manager._objectList = new System.Collections.Generic.List<GameObject>(_manager._objectList) { _window }.ToArray();
        }

        /// <summary>
        /// The item archive, opened from the bottom blind, whose nickname ticket opens the nickname
        /// change. The archive's own script is not in the build: it stands for the screen that
        /// sends the ticket's inventory index, which a typed line gives.
        /// </summary>
        static void ArchivesWindow(GameObject _bottom, GameObject _windowManager)
        {
            GameObject _archives = MainWindow("ArchivesWindow", _windowManager, "Items", 70);
            OpenButton("InventoryButton", _bottom, "Items", _archives);

            GameObject _window = MainWindow("ChangeNickName", _windowManager, "Change nickname", 80);
            ChangeNickName _changeNickName = _window.AddComponent<ChangeNickName>();
            GameObject _contents = _window.transform.Find("Contents").gameObject;
            _changeNickName._objectArchivesContain = _archives;
            _changeNickName._labelTitle = Label("ItemName", _contents);
            _changeNickName._inputScript = Node("NickNameInput", _contents).AddComponent<UIInput>();
            _changeNickName._inputScript.label = Label("InputLabel", _changeNickName._inputScript.gameObject);
            _changeNickName._inputScript.onChange.Add(new EventDelegate(_changeNickName, "OnChange"));
            Label("ButtonOk", _contents, "OK");
            OpenButton("ChangeNickNameButton", _archives.transform.Find("Contents").gameObject, "Change nickname", _window);
        }

        static PlatformGearingData GearingData(PlatformLoginType _type, GameObject _button, GameObject _gearingWindow)
        {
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
            GameObject _gearing = MainWindow("AccountGearingWindow", _windowManager, "Link account", 60);
            AccountGearingWindow _gearingWindow = _gearing.AddComponent<AccountGearingWindow>();
            GameObject _contents = _gearing.transform.Find("Contents").gameObject;
            _gearingWindow._labelTitle = _contents.transform.Find("Title").GetComponent<UILabel>();
            _gearingWindow._gearingWorrningInfo = Label("Warning", _contents);
            _gearingWindow._labelPrevText = Label("PrevText", _contents);
            _gearingWindow._labelPrevInfo = Label("PrevInfo", _contents);
            _gearingWindow._lableCurrentText = Label("CurrentText", _contents);
            _gearingWindow._labelCurrentInfo = Label("CurrentInfo", _contents);
            _gearingWindow._colorRed = new Color(1f, 0f, 0f);
            _gearingWindow._colorYellow = new Color(1f, 0.9f, 0f);
            Label("ButtonOk", _contents, "OK");
            Label("ButtonClose", _contents, "Close");

            GameObject _setting = MainWindow("SettingWindow", _windowManager, "Settings", 50);
            OpenButton("SettingButton", _topBlind, "Settings", _setting);
            GameObject _settingContents = _setting.transform.Find("Contents").gameObject;
            foreach (PlatformLoginType _type in new PlatformLoginType[] { PlatformLoginType.GOOGLE, PlatformLoginType.FACEBOOK })
            {
                string _name = _type == PlatformLoginType.GOOGLE ? "Google" : "Facebook";
                GameObject _button = Label(_name + "GearingButton", _settingContents, "Link " + _name).gameObject;
                PlatformGearingButton _gearingButton = _button.AddComponent<PlatformGearingButton>();
                _gearingButton._data = GearingData(_type, _button, _gearing);
                _gearingButton._objectParentWindow = _setting;

                _button = Label(_name + "ConnectButton", _settingContents, "Connect " + _name).gameObject;
                PlatformConnectButton _connectButton = _button.AddComponent<PlatformConnectButton>();
                _connectButton._data = GearingData(_type, _button, _gearing);
                _connectButton._objectParentWindow = _setting;
            }
        }

        static GameObject MessageButton(string _name, GameObject _parent, string _text, GameObject _target, string _functionName)
        {
            GameObject _button = Label(_name, _parent, _text).gameObject;
            UIButtonMessage _message = _button.AddComponent<UIButtonMessage>();
            _message.target = _target;
            _message.functionName = _functionName;
            return _button;
        }

        static GameObject TextNode(string _name, GameObject _parent, bool _active = true)
        {
            GameObject _object = Label(_name, _parent).gameObject;
            _object.AddComponent<LabelText>();
            _object.SetActive(_active);
            return _object;
        }

        /// <summary>
        /// The prefabs that the arena's lists instantiate: an AI list row with its char and currency
        /// icons, and the tier up effect. They wait under an inactive holder, so only their copies run.
        /// </summary>
        static void ArenaPrefabs()
        {
            GameObject _holder = Node("Prefabs", null, false);

            GameObject _charIcon = Node("CharIcon", _holder);
            CharIcon _char = _charIcon.AddComponent<CharIcon>();
            _char._spriteChar = _charIcon.AddComponent<UISprite>();
            _char._spriteType = Node("Type", _charIcon).AddComponent<UISprite>();
            _char._labelName = Label("Name", _charIcon);
            _char._objectLevel = Label("Level", _charIcon, "Lv").gameObject;
            Engine.RegisterResource("Prefabs/Icon/CharIcon", _charIcon);

            GameObject _currencyIcon = Node("CurrencyIcon", _holder);
            CurrencyIcon _currency = _currencyIcon.AddComponent<CurrencyIcon>();
            _currency._spriteIcon = _currencyIcon.AddComponent<UISprite>();
            _currency._labelCount = Label("Count", _currencyIcon);
            Engine.RegisterResource("Prefabs/Icon/CurrencyIcon", _currencyIcon);

            GameObject _row = Node("ArenaAIListItem", _holder);
            ArenaAiGridItem _item = _row.AddComponent<ArenaAiGridItem>();
            _item._labelAiName = Label("Name", _row);
            _item._labelTierName = Label("Tier", _row);
            _item._labelRaiting = Label("Rating", _row);
            _item._objectTierIcon = Node("TierIcon", _row);
            _item._tierSort = Node("TierSort", _row);
            _item._objectButton = MessageButton("BattleButton", _row, "Battle", _row, "OnClickBattle");
            _item._objectButton.AddComponent<LabelText>();
            _item._objectCoution = TextNode("RatingLock", _row);
            Engine.RegisterResource("Prefabs/ArenaGUI/ArenaAIListItem", _row);

            Engine.RegisterResource("Prefabs/Effect/levelup_eff", Node("levelup_eff", _holder));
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
            Node("InventoryMaxCheckManager").AddComponent<InventoryMaxCheckManager>();

            GameObject _window = MainWindow("ArenaWindow", _windowManager, "Arena", 40);
            ArenaWindow _arena = _window.AddComponent<ArenaWindow>();
            GameObject _contents = _window.GetComponent<LobbyMainWindow>()._objectContents;
            OpenButton("ArenaButton", _rightBlind, "Enter", _window);

            GameObject _talk = Node("LargeTalkWindow", null, false);
            LargeTalkWindow _talkWindow = _talk.AddComponent<LargeTalkWindow>();
            _talkWindow._labelName = Label("Name", _talk);
            _talkWindow._labelText = Label("Text", _talk);
            _arena._objectLargeTalkWindow = _talk;

            GameObject _tierUp = Node("ArenaTierUpWindow", null, false);
            ArenaTierUpWindow _tierUpWindow = _tierUp.AddComponent<ArenaTierUpWindow>();
            _tierUpWindow._objectTierIcon = Node("TierIcon", _tierUp);
            _tierUpWindow._labelMent = Label("Ment", _tierUp);

            GameObject _reward = Node("TournamentCheerGetReward", null, false);
            ArenaTournamentCheerGetReward _rewardWindow = _reward.AddComponent<ArenaTournamentCheerGetReward>();
            _rewardWindow._labelAdvance = Label("Advance", _reward);
            _rewardWindow._labelRewardList = Label("RewardList", _reward);
            _arena._objectTournamentCheerGetReward = _reward;

            GameObject _viewer = Node("CardViewer", null, false);
            _viewer.AddComponent<CardViewer>()._labelText = Label("Text", _viewer);

            FindObjectManager _findObjectManager = GameObject.Find("FindObjectManager").GetComponent<FindObjectManager>();
            _findObjectManager._objectViewer = _viewer;
            Reachable(_tierUp);
            Reachable(Node("ArenaMatchingWindow", null, false));

            GameObject _npc = Node("NpcContain", _contents);
            _npc.AddComponent<ArenaNpcContain>()._labelHelpText = Label("HelpText", _npc);
            _arena._objectNpcContain = _npc;

            GameObject _rewardList = Node("ArenaRewardListWindow", null, false);
            ArenaRewardListWindow _rewardListWindow = _rewardList.AddComponent<ArenaRewardListWindow>();
            _rewardListWindow._objectInfoText = TextNode("InfoText", _rewardList);
            _rewardListWindow._objectItemList = Node("ItemList", _rewardList);
            _rewardListWindow._objectItemList.AddComponent<ArenaRewardItemList>()._labelList = Label("List", _rewardListWindow._objectItemList);
            MessageButton("CloseButton", _rewardList, "Close", _rewardList, "OnClickClose");

            GameObject _info = Node("RewardInfoContain", _contents);
            ArenaRewardInfoContain _infoContain = _info.AddComponent<ArenaRewardInfoContain>();
            _infoContain._labelInfo = Label("Info", _info);
            _infoContain._objectRewardListWindow = _rewardList;
            MessageButton("RewardListButton", _info, "Tier rewards", _info, "OnClickRewardList");
            _arena._objectRewardInfoContain = _info;

            GameObject _select = Node("ArenaUsableCharSelectWindow", null, false);
            ArenaUsableCharSelectWindow _selectWindow = _select.AddComponent<ArenaUsableCharSelectWindow>();
            _selectWindow._objectCharSortButtonList = new GameObject[0];
            _selectWindow._objectItemList = Node("UsableCharItemList", _select);
            ArenaUsableCharItemList _itemList = _selectWindow._objectItemList.AddComponent<ArenaUsableCharItemList>();
            _itemList._labelSelectList = Label("SelectList", _selectWindow._objectItemList);
            _itemList._objectSelectWindow = _select;
            MessageButton("SaveButton", _select, "Save", _selectWindow._objectItemList, "OnClickSave");

            GameObject _usable = Node("UsableCharContain", _contents);
            ArenaUsableCharContain _usableContain = _usable.AddComponent<ArenaUsableCharContain>();
            _usableContain._labelCharList = Label("CharList", _usable);
            _usableContain._objectSelectWindow = _select;
            MessageButton("UsableCharButton", _usable, "Change", _usable, "OnClickChange");
            MessageButton("UsableCharTooltipButton", _usable, "?", _window, "OnClickUsableCharTooltip");
            _arena._objectUsableCharContain = _usable;

            GameObject _tooltip = Node("ArenaUsableCharTooltip", null, false);
            _tooltip.AddComponent<ArenaUsableCharTooltip>()._objectHelpText = TextNode("HelpText", _tooltip);
            _arena._objectUsableCharTooltip = _tooltip;

            GameObject _modal = Node("ArenaModeAiModal", null, false);
            ArenaModeAiModal _aiModal = _modal.AddComponent<ArenaModeAiModal>();
            _aiModal._objectGrid = Node("Grid", _modal, false);
            _aiModal._objectGrid.AddComponent<UIWrapContent>().itemSize = 100;
            _aiModal._objectGrid.AddComponent<ArenaAiItemList>()._ownerWindow = _modal;
            OpenButton("AiBattleButton", _contents, "Battle the AI", _modal);
            UIButtonActivate _close = Label("CloseButton", _modal, "Close").gameObject.AddComponent<UIButtonActivate>();
            _close.target = _modal;
            _close.state = false;

            _arena._objectMatchingButton = MessageButton("MatchingButton", _contents, "Match", _window, "OnClickMatchingStart");
            _arena._objectRankingButton = Label("RankingButton", _contents, "Ranking").gameObject;
            _arena._objectRankingButton.AddComponent<ArenaRankingButton>()._objectNewIcon = Node("New", _arena._objectRankingButton, false);
            Label("Text", _arena._objectRankingButton.GetComponent<ArenaRankingButton>()._objectNewIcon, "New");
            _arena._objectCheerResultButton = Node("CheerResultButton", _contents);
            _arena._objectPhaseItemList = Node("PhaseItemList", _contents);
            _arena._objectPhaseItemList.AddComponent<ArenaPhaseItemList>()._labelPhase = Label("Phase", _arena._objectPhaseItemList);
            _arena._objectShopWindow = Node("ArenaShopWindow", null, false);
            _arena._objectFriendlyMatchListWindow = Node("FriendlyMatchListWindow", null, false);
            ArenaTournamentWindows(_contents);
        }

    

        static Opener OpenerNode(string _name, GameObject _window, params KeyValuePair<string, Func<int, object>>[] _messageList)
        {
            Opener _opener = Node(_name).AddComponent<Opener>();
            _opener._window = _window;
            _opener._messageList.AddRange(_messageList);
            return _opener;
        }

        static KeyValuePair<string, Func<int, object>> Message(string _method, Func<int, object> _value)
        {
            return new KeyValuePair<string, Func<int, object>>(_method, _value);
        }

        /// <summary>
        /// A growth target window: the list to pick from, the grade sort button with its arrow, and
        /// cancel and confirm.
        /// </summary>
        static GameObject SelectWindow(string _name, string _title, bool _isEquipment, out GameObject _list, out GameObject _sortButton, out GameObject _sortImage)
        {
            GameObject _window = Node(_name, null, false);
            Label("Title", _window, _title);
            _list = Node("SelectItemList", _window);
            SelectItemList _selectItemList = _list.AddComponent<SelectItemList>();
            _selectItemList._label = _list.AddComponent<UILabel>();
            _selectItemList._isEquipment = _isEquipment;
            _sortButton = Label("GradeSortButton", _window, "Grade").gameObject;
            _sortImage = Node("Arrow", _sortButton).AddComponent<UISprite>().gameObject;
            Label("ButtonCancel", _window, "Cancel");
            Label("ButtonConfirm", _window, "Confirm");
            return _window;
        }

        static GameObject Prefab(string _path)
        {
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
            Func<int, object> _charList = n => CharInvenManager.GetInvenList().Where(x => x._invenIndex != n).Select(x => x._invenIndex).ToList();
            Func<int, object> _charStuff = n => new List<CharGrowthUpRequestData> { new CharGrowthUpRequestData((uint)n, 2) };
            GameObject _list, _sortButton, _sortImage;

            GameObject _window = SelectWindow("CharLevelupTargetSelectWindow", "Level up: pick materials", false, out _list, out _sortButton, out _sortImage);
            CharLevelupTargetSelectWindow _levelup = _window.AddComponent<CharLevelupTargetSelectWindow>();
            _levelup._objectSelectItemList = _list;
            _levelup._objectSortButton = _sortButton;
            _levelup._objectSortButtonImage = _sortImage;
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
            OpenerNode("EquipGrowthButton", _window,
                Message("SetSelectList", n => EquipInvenManager.GetInvenList().Where(x => x._invenIndex != n).Select(x => x._invenIndex).ToList()),
                Message("SetStuffList", n => new List<EquipGrowRequestData> { new EquipGrowRequestData((uint)n) }));

            Prefab("Prefabs/Icon/EquipIcon");
            GameObject _itemIcon = Prefab("Prefabs/Icon/ItemIcon");
            _itemIcon.AddComponent<ItemIcon>()._labelCount = Label("Count", _itemIcon);
            Prefab("Prefabs/Icon/CharSkillRangeIcon");
            Prefab("Prefabs/Icon/SoulItemIcon");

            _window = Node("EquipmentTooltip", null, false);
            EquipmentTooltip _equipTooltip = _window.AddComponent<EquipmentTooltip>();
            _equipTooltip._transformIconParent = Node("Icon", _window).transform;
            _equipTooltip._objectTilteSort = Node("Title", _window);
            _equipTooltip._labelEquipName = Label("Name", _equipTooltip._objectTilteSort);
            _equipTooltip._labelEquipLevel = Label("Level", _equipTooltip._objectTilteSort);
            _equipTooltip._objectStat = Node("Stat", _window);
            _equipTooltip._objectStat.AddComponent<EquipmentStatInfo>()._labelStat = Label("Text", _equipTooltip._objectStat);
            OpenerNode("EquipInfoButton", _window, Message("SetEquipTooltip", n => new EquipmentTooltipData(EquipmentInfoData.GetEquipmentByCode(n))));

            _window = Node("ResourceTooltip", null, false);
            ResourceTooltip _resourceTooltip = _window.AddComponent<ResourceTooltip>();
            _resourceTooltip._spriteBackground = Node("Background", _window).AddComponent<UISprite>();
            _resourceTooltip._labelResourceInfo = Label("Info", _window);
            _resourceTooltip._defalutHeight = 120;
            _resourceTooltip._addHeigt = 60;
            OpenerNode("ResourceInfoButton", _window, Message("SetResourceTooltip", n => ResourcesData.GetResourcesBasicByCode(n)));

            _window = Node("SkillRangeTooltip", null, false);
            SkillRangeTooltip _skillTooltip = _window.AddComponent<SkillRangeTooltip>();
            _skillTooltip._spriteBackground = Node("Background", _window).AddComponent<UISprite>();
            _skillTooltip._labelRangeInfo = Label("Info", _window);
            _skillTooltip._defalutHeight = 120;
            _skillTooltip._addHeigt = 60;
            _skillTooltip._showPosition = new Vector3[] { new Vector3(0f, 100f, 0f), new Vector3(0f, -100f, 0f) };
            OpenerNode("SkillInfoButton", _window, Message("SetRangeTooltip", n => new SkillRangeTooltipData(SkillInfoData.GetSkillBasicByCode(n), 0)));

            _window = Node("SoulItemTooltip", null, false);
            SoulItemTooltip _soulTooltip = _window.AddComponent<SoulItemTooltip>();
            _soulTooltip._transformIconParent = Node("Icon", _window).transform;
            _soulTooltip._labelSoulItemName = Label("Name", _window);
            _soulTooltip._labelSoulItemLevel = Label("Level", _window);
            _soulTooltip._labelSoulItemCharName = Label("CharName", _window);
            _soulTooltip._objectStat = Node("Stat", _window);
            _soulTooltip._objectStat.AddComponent<SoulItemStatInfo>()._labelStat = Label("Text", _soulTooltip._objectStat);
            OpenerNode("SoulItemInfoButton", _window, Message("SetSoulItemTooltip", n => new SoulItemExtendsData(n)));

            _window = Node("TerritoryBattleRewardInfoTooltip", null, false);
            _window.AddComponent<TerritoryBattleRewardInfoTooltip>()._objectStarRewardInfo = Node("StarRewardInfo", _window);
            Label("Title", _window, "Territory battle rewards");
            // The territory is the one the battle was for: the chosen object index.
            OpenerNode("TerritoryRewardButton", _window, Message("SetInfo", n =>
            {
                BattlePlayManager.SetTerritoryInvenBasic(new TerritoryInvenBasic { _objectIndex = n });
                return null;
            }));

            _window = Label("DictinaryNewCharIcon", null, "New").gameObject;
            _window.SetActive(false);
            DictinaryNewCharIcon _newCharIcon = _window.AddComponent<DictinaryNewCharIcon>();
            _newCharIcon._NewCharicon = Node("NewCharIcon", _window).AddComponent<UISprite>().gameObject;
            _newCharIcon._NewCharlabel = Label("NewCharLabel", _window).gameObject;
            OpenerNode("CharDictionaryTab", _window, Message("SetDicinarySortTabNewCharLabel", n => n));
        }

        /// <summary>
        /// A bracket cell: each player's name, rank, result, cheer button, loser's cover and bye,
        /// and the round's title.
        /// </summary>
        static GameObject TournamentMatchItem(string _name, GameObject _parent)
        {
            GameObject _item = Node(_name, _parent);
            ArenaTournamentMatchInfoItem _matchItem = _item.AddComponent<ArenaTournamentMatchInfoItem>();
            GameObject[] _cheer = new GameObject[3];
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
                _favorite._objectInfoItem = _item;
                _favorite._objectCheerCount = TextNode("Count", _cheer[i]);
                _favorite._objectCheerActiveIcon = Label("Cheered", _cheer[i], "(cheered)").gameObject;
            }
            Func<string, GameObject> _child = _childName => _item.transform.Find(_childName).gameObject;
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
            _detail._objectArenaTournamentWindow = _window;
            _detail._objectPlayerRank = TextNode("Rank", _node);
            _detail._objectPlayerName = TextNode("Name", _node);
            _detail._objectReceiveCheerCount = TextNode("CheerCount", _node);
            _detail._objectDuelTierName = TextNode("DuelTier", _node);
            _detail._objectDuelTierIcon = Node("DuelTierIcon", _node);
            _detail._objectDuelSort = _node;
            _detail._objectAccessTime = TextNode("AccessTime", _node);
            _detail._objectPrevTournamentRank = TextNode("PrevRank", _node);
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
            GameObject _holder = Node("TournamentPrefabs", null, false);
            GameObject _tab = Node("GroupTab", _holder);
            ArenaTournamentGroupGridItem _gridItem = _tab.AddComponent<ArenaTournamentGroupGridItem>();
            _gridItem._objectGroupTitle = TextNode("Title", _tab);
            _gridItem._objectUpperRoundGroupTitle = TextNode("UpperTitle", _tab);
            _gridItem._objectCheerUserName = TextNode("CheerName", _tab);
            _gridItem._objectFailedIcon = Label("Failed", _tab, "(out)").gameObject;
            _gridItem._boxCollider = _tab.AddComponent<BoxCollider>();
            _gridItem._objectBackground = Node("Background", _tab);
            _gridItem._objectBackground.AddComponent<UISprite>();
            Engine.RegisterResource("Prefabs/ArenaGUI/ArenaTournamentGroupGridItem", _tab);
            Engine.RegisterResource("Prefabs/ArenaGUI/ArenaTournamentMatchInfoItem", TournamentMatchItem("Cell", _holder));

            GameObject _window = Node("ArenaTournamentWindow", null, false);
            ArenaTournamentWindow _tournament = _window.AddComponent<ArenaTournamentWindow>();
            OpenButton("TournamentButton", _arenaContents, "Tournament", _window);
            Label("Title", _window, "Tournament");
            MessageButton("TournamentCloseButton", _window, "Close", _window, "OnClose");

            GameObject _playerInfo = Node("PlayerInfo", _window);
            ArenaTournamentPlayerInfoContain _playerInfoContain = _playerInfo.AddComponent<ArenaTournamentPlayerInfoContain>();
            _playerInfoContain._objectInfo = TextNode("Group", _playerInfo);
            _playerInfoContain._objectRating = TextNode("Rating", _playerInfo);
            _playerInfoContain._objectRank = TextNode("Rank", _playerInfo);
            _playerInfoContain._objectSort = _playerInfo;
            _tournament._objectPlayerInfoContain = _playerInfo;

            GameObject _cheerStatus = Node("CheerStatusButton", _window);
            ArenaTournamentCheerStatusButton _cheerStatusButton = _cheerStatus.AddComponent<ArenaTournamentCheerStatusButton>();
            Label("Title", _cheerStatus, "Cheers");
            _cheerStatusButton._objectCheerStatus = TextNode("Count", _cheerStatus);
            _cheerStatusButton._objectIssue = Label("Issue", _cheerStatus, "(can cheer)").gameObject;
            _cheerStatusButton._objectCheerStatusWindow = Node("ArenaTournamentCheerStatusWindow", null, false);
            _tournament._objectCheerStatusButton = _cheerStatus;

            GameObject _prevReward = Node("PrevCheerRewardInfo", _window);
            ArenaTournamentPrevCheerRewardInfo _prevRewardInfo = _prevReward.AddComponent<ArenaTournamentPrevCheerRewardInfo>();
            _prevRewardInfo._objectInfo = Node("Info", _prevReward);
            Label("Title", _prevRewardInfo._objectInfo, "Last tournament's cheer reward (gold, jewelry):");
            _prevRewardInfo._objectGoldCount = TextNode("Gold", _prevRewardInfo._objectInfo);
            _prevRewardInfo._objectJewelryCount = TextNode("Jewelry", _prevRewardInfo._objectInfo);
            _prevRewardInfo._objectRightInfo = TextNode("Right", _prevRewardInfo._objectInfo);
            _prevRewardInfo._objectEmptyMessage = Label("Empty", _prevReward, "Nobody cheered right in the last tournament.").gameObject;
            _tournament._objectPrevCheerRewardInfo = _prevReward;

            GameObject _panel = Node("GroupPanel", _window);
            _panel.AddComponent<UIPanel>();
            GameObject _strip = Node("GroupItemList", _panel, false);
            UIWrapContent _wrap = _strip.AddComponent<UIWrapContent>();
            _wrap.itemSize = 100;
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
            ArenaTournamentObserverButton _observerButton = _detailWindow._objectObserverButton.AddComponent<ArenaTournamentObserverButton>();
            _observerButton._objectStateText = TextNode("State", _detailWindow._objectObserverButton);
            _observerButton._objectDetailInfoWindow = _detail;
            _observerButton._objectArenaTournamentWindow = _window;
            MessageButton("MatchDetailCloseButton", _detail, "Close", _detail, "OnClickClose");
            _tournament._objectMatchDetailInfoWindow = _detail;

            GameObject _contain = Node("MatchInfoContain", _window);
            ArenaTournamentMatchInfoContain _matchInfoContain = _contain.AddComponent<ArenaTournamentMatchInfoContain>();
            _matchInfoContain._objectTournamentWindow = _window;
            _matchInfoContain._objectMatchDetailInfoWindow = _detail;
            _matchInfoContain._objectGroupTitle = TextNode("GroupTitle", _contain);
            _matchInfoContain._transformItemPosArrayFor8 = Enumerable.Range(1, 7).Select(i => Node("Match" + i, _contain).transform).ToArray();
            _matchInfoContain._objectLineFor8 = Node("LineFor8", _contain);
            _matchInfoContain._objectLineForFinal = Node("LineForFinal", _contain);
            _matchInfoContain._objectFinalMatchInfoItem = TournamentMatchItem("FinalMatch", _contain);
            _tournament._objectMatchInfoContain = _contain;

            GameObject _refresh = Node("RefreshButton", _window);
            ArenaTournamentRefreshButton _refreshButton = _refresh.AddComponent<ArenaTournamentRefreshButton>();
            _refreshButton._objectEventTrigger = _contain;
            _refreshButton._objectButtonText = TextNode("Text", _refresh);

            GameObject _advance = Node("ArenaTournamentUpperRoundAdvanceWindow", null, false);
            ArenaTournamentUpperRoundAdvanceWindow _advanceWindow = _advance.AddComponent<ArenaTournamentUpperRoundAdvanceWindow>();
            Label("Text", _advance, "You go up to the next round:");
            _advanceWindow._objectTitle = TextNode("Title", _advance, false);
            _advanceWindow._objectTitleUnder = TextNode("TitleUnder", _advance, false);
            MessageButton("AdvanceCloseButton", _advance, "OK", _advance, "OnClickClose");
            _tournament._objectUpperRoundAdvanceWindow = _advance;

            MessageButton("TournamentMatchButton", _window, "My match", _window, "OnClickMatch");
            _tournament._objectWaitRoom = Node("WaitRoom", _window, false);
            Label("Title", _tournament._objectWaitRoom, "Wait room, against:");
            _tournament._labelEnemyName = Label("EnemyName", _tournament._objectWaitRoom);
            _tournament._objectEnemyEnter = Label("EnemyEnter", _tournament._objectWaitRoom, "(here)").gameObject;
            MessageButton("WaitRoomExitButton", _tournament._objectWaitRoom, "Leave", _window, "OnClickWaitRoomExit");

            _tournament._objectObserverRoom = Node("ObserverRoom", _window, false);
            Label("Title", _tournament._objectObserverRoom, "Watching:");
            _tournament._labelObserverName1 = Label("Name1", _tournament._objectObserverRoom);
            _tournament._objectObserverEnter1 = Label("Enter1", _tournament._objectObserverRoom, "(here)").gameObject;
            _tournament._labelObserverName2 = Label("Name2", _tournament._objectObserverRoom);
            _tournament._objectObserverEnter2 = Label("Enter2", _tournament._objectObserverRoom, "(here)").gameObject;
            MessageButton("ObserverExitButton", _tournament._objectObserverRoom, "Leave", _window, "OnClickObserverExit");
        }
    }
}
