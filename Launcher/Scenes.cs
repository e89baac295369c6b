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

            SettingWindow(_lobbyCreator._transformTopBlind[0].gameObject, _windowManager);
            ArchivesWindow(_bottom, _windowManager);

            GameObject _promotion = Node("PromotionInfoPopup", null, false);
            _promotion.AddComponent<PromotionInfoPopup>()._labelGoodsName = Label("GoodsName", _promotion);
            Label("ButtonOk", _promotion, "OK");
            Reachable(_promotion);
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
            _findObjectManager._objectList = new GameObject[] { _tierUp, Node("ArenaMatchingWindow", null, false) };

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
            _arena._objectRankingButton = Node("RankingButton", _contents);
            _arena._objectCheerResultButton = Node("CheerResultButton", _contents);
            _arena._objectPhaseItemList = Node("PhaseItemList", _contents);
            _arena._objectShopWindow = Node("ArenaShopWindow", null, false);
            _arena._objectFriendlyMatchListWindow = Node("FriendlyMatchListWindow", null, false);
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
    }
}
