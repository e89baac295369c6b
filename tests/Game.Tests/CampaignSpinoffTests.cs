/*
 * Drives the spin-off campaign through its lobby UI and request classes against canned server
 * replies, checking the map tiles, stage windows, talks, start and clear requests, and each kind
 * of refusal. The constructor resets the inventories and spin-off state, sets the normal campaign
 * to stage 4, level 5 and 20 action points, and queues a default stage-start reply. StartLobby
 * then queues the progress reply, starts the server and loads the lobby. A reply is written with
 * WriteApi before the request or scene load that reads it. Results arrive over later frames, so
 * every check that waits on the UI or a request polls with RunUntil.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CampaignSpinoffTests : GameTest
    {
        /// <summary>
        /// Stage is nested under Select, so stage-window lookups resolve inside the chapter-select
        /// contents; Button ends in '/', so TrimEnd is used wherever the button object itself is
        /// needed.
        /// </summary>
        const string Select = "CampaignSpinoffWindow/Contents/ChapterSelect/";
        const string Stage = Select + "StageWindow/";
        const string Button = "LobbyUI/RightBlind/CampaignSpinoffLoader/CampaignSpinoffButton/";
        const string Book = "StoryModeWindow/Contents/SpinoffTalkBook/";

        /// <summary>The spin-off progress reply: each chapter's next stage.</summary>
        static string Progress(int _chapter1, int _chapter3 = 1)
        {
            // Entries are keyed "0" and "1" for chapters 1 and 3; for example, Progress(2) means
            // chapter 1's next stage is 2 (stage 1 cleared) and chapter 3's next stage is 1.
            return "{\"result\":0,\"0\":{\"chapter\":1,\"campaign_index\":" + _chapter1 + "},\"1\":{\"chapter\":3,\"campaign_index\":" + _chapter3 + "}}";
        }

        static string Clear(int _chapter, int _index, int _result = 0)
        {
            // Besides the result code and the cleared chapter and stage, the reply always carries
            // 100 gold and two reward entries: a type 6 entry with code 501 and count 2, which the
            // tests read back as a resource count, and a type 1 entry with index 1010, which they
            // read back as a character inventory entry. A nonzero _result tests the failed-check
            // reply.
            return "{\"result\":" + _result + ",\"campaign_chapter\":" + _chapter + ",\"campaign_index\":" + _index + ",\"clear_gold\":100,\"clear_exp\":30,\"clear_char_exp\":12,\"global_week\":3,"
                + "\"0\":{\"index\":2001,\"type\":6,\"code\":501,\"count\":2},\"1\":{\"index\":1010,\"type\":1,\"code\":10064,\"count\":1}}";
        }

        static void Tap(string _line)
        {
            // The tapped line is passed as the assertion message, so a tap that fails shows which
            // object and method it named.
            Assert.True(Launcher.Program.Tap(_line), _line);
        }

        public CampaignSpinoffTests()
        {
            UserCampaignSpinoffManager.ReGameInit();
            // Stage 4 of season 0, level 0 is enough to open the spin-off; the refusal test lowers
            // it to 3 to keep the mode closed.
            UserCampaignManager.SetCampaignData(new JSONObject("{\"campaign_list\":[{\"season\":0,\"level\":0,\"stage_number\":4,\"star_list\":\"\"}]}"));
            // Level 5 is below chapter 2's entry level of 10, which the refusal test relies on.
            UserDataManager.UserData.SetLevel((short)5);
            // After a stage starts the first test expects 18, so a start spends 2 of these 20
            // points.
            UserDataManager.UserData.SetMovement(20);
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_NONE, false);
            CharInvenManager.ReGameInit();
            ItemInvenManager.ReGameInit();
            // Owned character with inventory index 1001 and code 10011; code 1006, which stage 103
            // requires, is never inserted, so that stage always lacks its required character.
            CharInvenManager.InsertInven(new CharInvenBasic(1001, 10011, 5, 0, 0, 0, 0, 10, 0, 0, 0, 0, 0), false);
            // Every test gets a successful start reply unless it writes another one, as the
            // refusal test does with result 4.
            WriteApi("userCampaignSpinoffStageStart", "{\"result\":0,\"rand_seed\":24681,\"xigncode_seed\":\"5f3a9c\"}");
        }

        void StartLobby(string _progress)
        {
            // The progress reply has to be queued before the server starts and the lobby loads,
            // because the lobby requests it while loading.
            WriteApi("userCampaignSpinoffData", _progress);
            StartServer();
            Engine.LoadScene((int)ESceneIndex.GAME_LOBBY);
            Engine.Frame();
            RunUntil(() => Find("CampaignSpinoffButton") != null);
        }

        /// <summary>The spin-off lobby from the lobby's button, once its map shows its tiles.</summary>
        void OpenSpinoff()
        {
            Tap("CampaignSpinoffButton OnClickModeButton");
            // Tile 3 existing and the camera's orthographic size reaching 1 mark the end of the
            // map's opening; position and focus checks made earlier could see values still in
            // motion.
            RunUntil(() => Find(Select + "Interface/ChapterMap/CampaignSpinoffTile3") != null && Find(Select + "Interface/MapCamera").GetComponent<Camera>().orthographicSize == 1f);
        }

        GameObject StageItem(int _number)
        {
            // Children of the stage list follow stage order, so a 1-based stage number maps to
            // child _number - 1.
            return Find(Stage + "StageList").transform.GetChild(_number - 1).gameObject;
        }

        [Fact]
        public void OpenChapterStageStartsWithItsTalkAndTheClearKeepsTheProgressAndRewards()
        {
            // Progress(2) means chapter 1's stage 1 is cleared and stage 2 comes next.
            StartLobby(Progress(2));
            Assert.Equal("Side Story", LabelText(Button + "SeasonText"));
            Assert.Equal("Festival Night (limited time)", LabelText(Button + "SeasonTitle"));
            Assert.NotNull(Find(Button + "TimeLine"));
            Assert.Null(Find(Button + "Caution"));

            OpenSpinoff();
            Assert.Equal("Story Tales of the Orchard", LabelText(Select + "Interface/SeasonTitle"));
            const string Map = Select + "Interface/ChapterMap/";
            Assert.Equal("The Whispering Orchard", LabelText(Map + "CampaignSpinoffTile1/Title"));
            // One cleared stage out of chapter 1's three.
            Assert.Equal("1/3", LabelText(Map + "CampaignSpinoffTile1/Star"));
            Assert.NotNull(Find(Map + "CampaignSpinoffTile1/Focus"));
            // Chapter 2 has two stages, 104 and 105, none cleared.
            Assert.Equal("0/2", LabelText(Map + "CampaignSpinoffTile2/Star"));
            Assert.Equal(new Vector3(300f, 120f, 0f).ToString(), Find(Map + "CampaignSpinoffTile2").transform.localPosition.ToString());
            // The limited chapter 3 runs until its end date; chapter 4's period is over, so it has no tile.
            Assert.StartsWith("Time left: " + (int)(new System.DateTime(2099, 12, 31) - System.DateTime.Now).TotalDays + "d ", LabelText(Map + "CampaignSpinoffTile3/TimeLimit"));
            Assert.Null(Find(Map + "CampaignSpinoffTile4"));
            Assert.Equal(Vector3.zero.ToString(), Find(Select + "Interface/MapCamera").transform.localPosition.ToString());

            // The chapter shows its stages: 1 cleared, 2 next, 3 locked (a boss), and selects stage 2.
            Tap("CampaignSpinoffTile1 OnClickChapter");
            Assert.Equal("[Story chapter]", LabelText(Stage + "ChapterType"));
            Assert.True(StageItem(1).transform.Find("StageTitle/Star1").gameObject.activeSelf);
            Assert.True(StageItem(2).transform.Find("Next").gameObject.activeSelf);
            // The first win reward shows from the next stage on.
            Transform _rewards = Find(Stage + "RewardParent").transform;
            // Reward slot 0 stays hidden, and slot 1 shows the first-win box because stage 2 has
            // not been won yet.
            Assert.False(_rewards.GetChild(0).gameObject.activeSelf);
            Assert.True(_rewards.GetChild(1).gameObject.activeSelf);
            Assert.Equal("Icon*box_first_win", _rewards.GetChild(1).GetComponent<UISprite>().spriteName);
            Assert.True(StageItem(3).transform.Find("Lock").gameObject.activeSelf);
            Assert.True(StageItem(3).transform.Find("StageTitle/BossTitle").gameObject.activeSelf);
            Assert.Equal("The path under the roots.", LabelText(Stage + "Npc/SpeechBalloon/Content"));
            Assert.Equal("Start stage 2", LabelText(Stage + "BattleButton"));
            Assert.Equal("btn_normal", Find(Stage + "BattleButton").GetComponent<UISprite>().spriteName);
            // A white icon means the required character is owned; the refusal test sees gray for
            // stage 3's missing character.
            Assert.Equal(Color.white.ToString(), Find(Stage + "MustChar/MustCharItem1/CharSimpleIcon(Clone)").GetComponent<UISprite>().color.ToString());

            // The stage plays its start talk, then asks for scene 7 with the spin-off play data.
            Tap("BattleButton OnClick");
            RunUntil(() => Find("LargeTalkWindow") != null);
            Assert.Equal("Only an old friend knows the way down.", LabelText("LargeTalkWindow/Text"));
            Tap("LargeTalkWindow OnClickNext");
            // The talk has to be closed before the scene loads; the loaded battle data is stage
            // index 102, chapter 1's stage 2 (100 plus the stage number for chapter 1).
            RunUntil(() => Engine.LoadedScene == 7);
            Assert.True(BattlePlayManager.IsCampaignSpinoffBattleMode());
            Assert.Equal(102, BattlePlayManager.GetCampaignSpinoffBattleBasic()._index);
            Assert.Equal(1102, BattlePlayManager.GetEnemyBattleIndex());
            Assert.Equal(11, BattlePlayManager.GetBackgroundMapIndex());

            // The battle's ready screen sends the start with the deck: the seed goes to the bridge and
            // the stage's action points are spent.
            BrowndustPluginManager _plugin = new GameObject("PluginManager").AddComponent<BrowndustPluginManager>();
            // The deck entry points at inventory index 1001, the character inserted by the
            // constructor, so the start is sent with an owned character.
            BattleCharData _char = new BattleCharData(10011, 5, 1, 0, 0, 0, 0);
            _char._invenIndex = 1001;
            BattlePlayManager.GetOwnerPlayData()._charDataList.Add(_char);
            bool _started = false;
            WebServerModule.instance.Request(new UserCampaignSpinoffStageStartRequest(BattlePlayManager.GetOwnerPlayData()._charDataList, null, () => _started = true));
            RunUntil(() => _started);
            Assert.Equal("5f3a9c", _plugin._xigncodeSeed);
            // 20 action points before the start, minus the stage's 2, leaves 18.
            Assert.Equal(18, UserDataManager.UserData.GetMovement());

            // The battle's end sends the clear: the progress moves on and the rewards join the user data.
            WriteApi("userCampaignSpinoffStageClear", Clear(1, 2));
            // Gold is read before the clear so the check is relative to whatever balance the user
            // already had.
            int _gold = UserDataManager.UserData.GetGold();
            bool _cleared = false;
            WebServerModule.instance.Request(new UserCampaignSpinoffStageClearRequest(1, () => _cleared = true));
            RunUntil(() => _cleared);
            // The frontier moves from 2 to 3, and the all-clear flag stays 0 because stage 3
            // remains.
            Assert.Equal(3, UserCampaignSpinoffManager.GetChapterNumber(1));
            Assert.Equal(0, UserCampaignSpinoffManager.GetAllClearStage());
            Assert.Equal(_gold + 100, UserDataManager.UserData.GetGold());
            Assert.Equal(2, ItemInvenManager.GetItemInvenCountByCode((int)ItemInvenBasic.ItemCategory.IC_RESOURCE, 501));
            Assert.NotNull(CharInvenManager.GetCharInvenByIndex(1010));
            // Both reward entries of the reply land in the battle result, along with the 100 gold.
            Assert.Equal(2, BattlePlayManager.ResultData._goodsList.Count);
            Assert.Equal(100, BattlePlayManager.ResultData._gold);

            // Back in the lobby the kept progress shows without asking again: two of three stars,
            // and chapter 1 is the one last played.
            WriteApi("userCampaignSpinoffData", Progress(1));
            Engine.LoadScene((int)ESceneIndex.GAME_LOBBY);
            Engine.Frame();
            RunUntil(() => Find("CampaignSpinoffButton") != null);
            OpenSpinoff();
            Assert.Equal("2/3", LabelText(Map + "CampaignSpinoffTile1/Star"));
        }

        [Fact]
        public void TalkBookListsTheStagesWithTalksAndReplaysThemInOrderWithTheBookmark()
        {
            StartLobby(Progress(2));
            Tap("StoryButton OnClick");
            Tap("SpinoffTab OnClick");
            // With Progress(2), only chapter 1 has talks to list, so its group is the one checked.
            Assert.Equal("The Whispering Orchard", LabelText(Book + "GroupList/SpinoffStoryTalkBookGroupGridItem(Clone)/Title"));
            Transform _list = Find(Book + "ItemList").transform;
            // Stage 1 (cleared) has all four talks; stage 2 (next) only its start talk, not seen yet;
            // stage 3 has none and is not listed.
            Assert.Equal("1", _list.GetChild(0).Find("Title").GetComponent<UILabel>().text);
            Assert.Equal("2", _list.GetChild(1).Find("Title").GetComponent<UILabel>().text);
            // Stage 3 has no talks, so its list item stays hidden.
            Assert.False(_list.GetChild(2).gameObject.activeSelf);
            Assert.True(_list.GetChild(1).Find("Talk1").gameObject.activeSelf);
            Assert.False(_list.GetChild(1).Find("Talk2").gameObject.activeSelf);
            // An unseen talk's collider is disabled, so it cannot be replayed from the book.
            Assert.False(_list.GetChild(1).Find("Talk1").GetComponent<Collider>().enabled);

            string[] _first = { "The apple trees whisper at night.", "They come from under the roots!", "That was the last of them.", "The trees are quiet again." };
            // The talk windows alternate in the order the talks play: large talk, battle script,
            // battle script, large talk.
            string[] _window = { "LargeTalkWindow - Modal", "BattleScriptWindow - Modal", "BattleScriptWindow - Modal", "LargeTalkWindow - Modal" };
            for (int i = 0; i < 4; ++i)
            {
                string _talk = i == 3 ? "The whispers have stopped. Thank you." : _first[i];
                _list.GetChild(0).Find("Talk" + (i + 1)).gameObject.SendMessage("OnClick");
                // Each replay opens its window a frame or more after the click, so the loop waits
                // before it reads the text.
                RunUntil(() => Find(_window[i]) != null);
                Assert.Equal(_talk, LabelText(_window[i] + "/Text"));
                // The bookmark clip moves to the talk that was last replayed.
                Assert.True(_list.GetChild(0).Find("Talk" + (i + 1) + "/Clip").gameObject.activeSelf);
                // Next is clicked until the window closes, so the following replay starts with no
                // window left open.
                while (Find(_window[i]) != null)
                    Find(_window[i]).SendMessage("OnClickNext");
            }
            // The bookmark string that the user data holds after the fourth talk is replayed.
            Assert.Equal("1*1*3", UserDataManager.UserData.GetStoryTalkBookSpinoffClip());
            Assert.True(Find(Book + "GroupList/SpinoffStoryTalkBookGroupGridItem(Clone)/Clip") != null);
        }

        [Fact]
        public void ClosedModeAndEndedEventRefuseAndAMissingRequiredCharacterStartsNothing()
        {
            // The spin-off opens once the campaign's normal stage 3 is passed.
            UserCampaignManager.SetCampaignData(new JSONObject("{\"campaign_list\":[{\"season\":0,\"level\":0,\"stage_number\":3,\"star_list\":\"\"}]}"));
            StartLobby(Progress(3));
            Assert.Equal("Clear Season 1 [Normal] 1-3 to open.", LabelText(Button + "Caution"));
            Assert.False(Find(Button.TrimEnd('/')).GetComponent<Collider>().enabled);
            // Raising the campaign to stage 4 and reloading the lobby re-evaluates the button,
            // which re-enables its collider.
            UserCampaignManager.SetCampaignData(new JSONObject("{\"campaign_list\":[{\"season\":0,\"level\":0,\"stage_number\":4,\"star_list\":\"\"}]}"));
            Engine.LoadScene((int)ESceneIndex.GAME_LOBBY);
            Engine.Frame();
            RunUntil(() => Find("CampaignSpinoffButton") != null);
            Assert.True(Find(Button.TrimEnd('/')).GetComponent<Collider>().enabled);
            OpenSpinoff();

            // Stage 3 needs a character that the user lacks: the button greys and the start says why.
            Tap("CampaignSpinoffTile1 OnClickChapter");
            // With Progress(3) the window opens on stage 3, which needs the missing character code
            // 1006.
            Assert.Equal("Start stage 3", LabelText(Stage + "BattleButton"));
            Assert.Equal("btn_disable", Find(Stage + "BattleButton").GetComponent<UISprite>().spriteName);
            Assert.Equal(Color.gray.ToString(), Find(Stage + "MustChar/MustCharItem1/CharSimpleIcon(Clone)").GetComponent<UISprite>().color.ToString());
            Tap("BattleButton OnClick");
            Assert.Equal("Not available: the spin-off is closed, or a required character is missing.", LabelText("MessageBox/Text"));
            Tap("MessageBox OnClickOk");
            // A maximum one below the current count makes the inventory full, so stage 1, which
            // needs no missing character, is refused for lack of room.
            UserDataManager.UserData.SetMaxCharInventory(CharInvenManager.GetInvenList().Count - 1);
            StageItem(1).SendMessage("OnClickStage");
            Tap("BattleButton OnClick");
            Assert.Equal("The character inventory is full. Make room before the battle.", LabelText("MessageBox/Text"));
            Tap("MessageBox OnClickOk");
            // The room is restored so the later checks are not refused for a full inventory.
            UserDataManager.UserData.SetMaxCharInventory(50);

            // Chapter 2 asks a higher level than the user's; chapter 1's third stage leaves the strip.
            Tap("CampaignSpinoffTile2 OnClickChapter");
            Assert.Equal("10 Lv. or higher is needed to enter.", LabelText(Stage + "Caution"));
            // Chapter 2 has only two stages, so the strip's third item is hidden.
            Assert.False(StageItem(3).activeSelf);
            // At level 5 the chapter's level caution replaces the battle button.
            Assert.Null(Find(Stage + "BattleButton"));

            // Chapter 4's period is over: its window says so and its stage does not start.
            Find(Select.TrimEnd('/')).SendMessage("OnSelectChapter", new CampaignSpinoffLobbyData(CampaignSpinoffModeData.GetChapterBasicbyIndex(4), null));
            RunUntil(() => Find(Stage + "LimitedTime") != null);
            Assert.Equal("The event has ended.", LabelText(Stage + "LimitedTime"));
            Tap("BattleButton OnClick");
            Assert.Equal("This event is not running now.", LabelText("MessageBox/Text"));
            // After one more frame the refused start has still not begun a battle.
            Engine.Frame();
            Assert.False(BattlePlayManager.IsBattleStart());

            // The server's refusal for a missing character says the same.
            WriteApi("userCampaignSpinoffStageStart", "{\"result\":4}");
            // Play data for stage 103 is set directly, so the request runs without going through
            // the UI.
            BattlePlayManager.SetPlayDataByCampaignSpinoffSelecter(CampaignSpinoffModeData.GetCampaignBattleBasicByIndex(103));
            bool _started = false;
            WebServerModule.instance.Request(new UserCampaignSpinoffStageStartRequest(new List<BattleCharData>(), null, () => _started = true));
            RunUntil(() => Find("MessageBox/Text") != null && LabelText("MessageBox/Text").StartsWith("Not available"));
            // A refused start shows its message and never calls the success callback.
            Assert.False(_started);
        }

        [Fact]
        public void ChapterTablesGiveEachChapterItsStageRangeNumberedFromOne()
        {
            List<CampaignSpinoffBattleBasic> _stages = CampaignSpinoffModeData.GetChapterBasicbyIndex(2)._campaignModeBattleList;
            // Chapter 2's stages are table indices 104 and 105, renumbered 1 and 2 within the
            // chapter.
            Assert.Equal(new[] { 104, 105 }, _stages.ConvertAll(x => x._index));
            Assert.Equal(new[] { 1, 2 }, _stages.ConvertAll(x => x._stageNumber));
            Assert.Equal(new[] { 2, 2 }, _stages.ConvertAll(x => x._chapterIndex));
            Assert.Equal(3, CampaignSpinoffModeData.GetChapterBasicbyIndex(1)._stageCount);
            Assert.Equal(new List<int> { 1006 }, CampaignSpinoffModeData.GetCampaignBattleBasicByIndex(103).GetMustCharCodeList());
            Assert.True(CampaignSpinoffModeData.GetCampaignBattleBasicByIndex(103).IsBossStage());
            Assert.False(CampaignSpinoffModeData.GetCampaignBattleBasicByIndex(102).IsBossStage());
            // Each stage's window shows the NPC of the story that the stage names.
            for (int _index = 101; _index <= 108; ++_index)
                Assert.NotNull(StoryData.GetStoryDataBasicByCode(CampaignSpinoffModeData.GetCampaignBattleBasicByIndex(_index)._storyDataListCode));
        }

        [Fact]
        public void OnlyAWinAtTheFrontierMovesTheProgressAndTheLastStageAllClearsTheChapter()
        {
            StartLobby(Progress(3));
            // The wait makes sure the progress reply has been applied before any clear is sent.
            RunUntil(() => UserCampaignSpinoffManager.GetChapterNumber(1) == 3);
            BattlePlayManager.SetPlayDataByCampaignSpinoffSelecter(CampaignSpinoffModeData.GetCampaignBattleBasicByIndex(103));

            // A replayed stage and a lost battle give their rewards but keep the progress.
            foreach (KeyValuePair<int, string> _case in new[] { new KeyValuePair<int, string>(1, Clear(1, 1)), new KeyValuePair<int, string>(0, Clear(1, 3)) })
            {
                WriteApi("userCampaignSpinoffStageClear", _case.Value);
                bool _done = false;
                WebServerModule.instance.Request(new UserCampaignSpinoffStageClearRequest(_case.Key, () => _done = true));
                RunUntil(() => _done);
                Assert.Equal(3, UserCampaignSpinoffManager.GetChapterNumber(1));
                Assert.Equal(0, UserCampaignSpinoffManager.GetAllClearStage());
            }

            // The win at stage 3, the chapter's last, clears the whole chapter.
            WriteApi("userCampaignSpinoffStageClear", Clear(1, 3));
            bool _cleared = false;
            WebServerModule.instance.Request(new UserCampaignSpinoffStageClearRequest(1, () => _cleared = true));
            RunUntil(() => _cleared);
            // A win at stage 3, the last of three, moves the frontier to 4 and sets the all-clear
            // flag to 1.
            Assert.Equal(4, UserCampaignSpinoffManager.GetChapterNumber(1));
            Assert.Equal(1, UserCampaignSpinoffManager.GetAllClearStage());
            OpenSpinoff();
            Assert.Equal("3/3", LabelText(Select + "Interface/ChapterMap/CampaignSpinoffTile1/Star"));
            Assert.Equal("star_full", Find(Select + "Interface/ChapterMap/CampaignSpinoffTile1/Star").GetComponent<UISprite>().spriteName);

            // An anti-cheat mismatch changes nothing and says so.
            WriteApi("userCampaignSpinoffStageClear", Clear(1, 4, 1));
            WebServerModule.instance.Request(new UserCampaignSpinoffStageClearRequest(1, null));
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal("The game data check failed. Please start the game again.", LabelText("MessageBox/Text"));
            // The all-clear from the earlier win is unchanged by the refused clear.
            Assert.Equal(1, UserCampaignSpinoffManager.GetAllClearStage());
        }

        [Fact]
        public void StartTalkPlaysOnlyOnceAndOnlyAtTheNextStage()
        {
            StartLobby(Progress(2));
            OpenSpinoff();
            Tap("CampaignSpinoffTile1 OnClickChapter");
            Tap("BattleButton OnClick");
            RunUntil(() => Find("LargeTalkWindow") != null);
            Tap("LargeTalkWindow OnClickNext");
            // This first start plays stage 2's talk once, marking it as seen.
            RunUntil(() => Engine.LoadedScene == 7);

            // Seen once, the talk is not played again; a cleared stage plays none either.
            foreach (int _number in new[] { 2, 1 })
            {
                Engine.LoadScene((int)ESceneIndex.GAME_LOBBY);
                Engine.Frame();
                RunUntil(() => Find("CampaignSpinoffButton") != null);
                OpenSpinoff();
                Tap("CampaignSpinoffTile1 OnClickChapter");
                StageItem(_number).SendMessage("OnClickStage");
                Assert.Equal("Start stage " + _number, LabelText(Stage + "BattleButton"));
                Tap("BattleButton OnClick");
                // While waiting for the scene, the second delegate checks that no talk window
                // opens along the way.
                RunUntil(() => Engine.LoadedScene == 7, () => Assert.Null(Find("LargeTalkWindow")));
                Assert.Equal(100 + _number, BattlePlayManager.GetCampaignSpinoffBattleBasic()._index);
            }
        }

        [Fact]
        public void NewUserSeesTheNewMarkUntilEntryAndTheMapFocusesTheChapterLastPlayed()
        {
            // The last-played chapter is saved per user under a key ending in the user index; 3
            // makes the map focus chapter 3.
            PlayerPrefs.SetInt("_lastPlayCampaignSpinoffChapterIndex" + UserDataManager.UserData.GetUserIndex(), 3);
            StartLobby(Progress(1));
            Assert.NotNull(Find(Button + "New"));
            OpenSpinoff();
            // Entering the spin-off once clears the lobby's new mark.
            Assert.False(IssueManager.IsNewOpenMenu(LobbyButtonType.LBT_CAMPAIGN_SPINOFF));
            Assert.NotNull(Find(Select + "Interface/ChapterMap/CampaignSpinoffTile3/Focus"));
            Assert.Null(Find(Select + "Interface/ChapterMap/CampaignSpinoffTile1/Focus"));
            // Focusing chapter 3 moves the camera to this point, where chapter 1's focus left it
            // at zero.
            Assert.Equal(new Vector3(600f, -80f, 0f).ToString(), Find(Select + "Interface/MapCamera").transform.localPosition.ToString());

            // The limited chapter's window shows its time left, until a story chapter is chosen; a
            // tile set to a story chapter stops its countdown too.
            Tap("CampaignSpinoffTile3 OnClickChapter");
            Assert.Equal("[Limited chapter]", LabelText(Stage + "ChapterType"));
            Assert.StartsWith("Time left: ", LabelText(Stage + "LimitedTime"));
            // Choosing story chapter 1 drops the limited window's countdown.
            Find(Select.TrimEnd('/')).SendMessage("OnSelectChapter", new CampaignSpinoffLobbyData(CampaignSpinoffModeData.GetChapterBasicbyIndex(1), null));
            GameObject _tile = Find(Select + "Interface/ChapterMap/CampaignSpinoffTile3");
            // Rebinding tile 3 to chapter 1 turns it into a story-chapter tile, which has no
            // countdown.
            _tile.SendMessage("SetObjectByIndex", 1);
            _tile.SendMessage("UpdateItem");
            // 40 frames give the countdown updates time to run and remove both time labels.
            for (int i = 0; i < 40; ++i)
                Engine.Frame();
            Assert.Null(Find(Stage + "LimitedTime"));
            Assert.Null(Find(Select + "Interface/ChapterMap/CampaignSpinoffTile3/TimeLimit"));
        }

        [Fact]
        public void TheMapFocusesTheChapterLastPlayedPastALimitedChapterWithNoTile()
        {
            PlayerPrefs.SetInt("_lastPlayCampaignSpinoffChapterIndex" + UserDataManager.UserData.GetUserIndex(), 3);
            CampaignSpinoffChapterBasic _chapter2 = CampaignSpinoffModeData.GetChapterBasicbyIndex(2);
            // Chapter 2 becomes limited here; the table data is shared, so the try/finally resets
            // it.
            _chapter2._type = CampaignTileType.CSOT_LIMITED;
            try
            {
                StartLobby(Progress(1));
                Tap("CampaignSpinoffButton OnClickModeButton");
                RunUntil(() => Find(Select + "Interface/ChapterMap/CampaignSpinoffTile2") != null);
                // 30 frames let the camera finish moving to the focused chapter.
                for (int i = 0; i < 30; ++i)
                    Engine.Frame();
                Assert.Null(Find(Select + "Interface/ChapterMap/CampaignSpinoffTile3"));
                // Chapter 3 has no tile, yet the camera still ends at the point it used when
                // chapter 3 was focused.
                Assert.Equal(new Vector3(600f, -80f, 0f).ToString(), Find(Select + "Interface/MapCamera").transform.localPosition.ToString());
            }
            finally
            {
                // The reset runs even when an assertion fails, so other tests that read the same
                // table do not see chapter 2 as limited.
                _chapter2._type = 0;
            }
        }
    }
}
