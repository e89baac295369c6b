/*
 * Drives the game through Launcher.Program.Tap command lines and RunUntil frame loops, then checks
 * labels, user data and manager state. The background battle tests log in, open the special mode
 * window and start a repeat through StartBackgroundBattle. That helper returns the repeat data,
 * which each test polls until an end type is recorded. The tutorial and attendance tests work on
 * their own windows after the same login, and the attendance test first rewrites the platform
 * login reply so that a reward is due. The tooltip test skips the login, starting the server and
 * loading the battle scene directly.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The background repeat battle (job 23), the newbie tutorial (job 24) and the attendance check
    /// (job 25), from the lobby after a guest login with the shipped replies, and the bonus
    /// experience tooltip (job 21) of the battle scene.
    /// </summary>
    public class BackgroundTutorialAttendanceTests : LobbyLoginTest
    {
        static void Tap(string _line)
        {
            // Fails with the command text as the message, so a refused or mistyped command is
            // named at the step where it happened.
            Assert.True(Launcher.Program.Tap(_line), _line);
        }

        BackgroundBattleRepeatData StartBackgroundBattle(int _index, BattleModeType _mode)
        {
            // The background battle button appears only after the special mode window has opened,
            // so it is waited for before the open command is tapped with the index.
            LoginToLobby();
            Tap("SpecialModeButton OnClick");
            RunUntil(() => Find("BackgroundBattleButton") != null);
            Tap("BackgroundBattleButton Open " + _index);
            // The repeat data is looked up by mode after the open, so the test holds the entry
            // that this start produced for that mode.
            return BackgroundBattleManager.Instance.GetBackgroundBattleRepeatDataByMode((int)_mode);
        }

        [Fact]
        public void ARuneDungeonRepeatsInTheBackgroundToItsCountWithItsRewardsTakenIn()
        {
            BackgroundBattleRepeatData _data = StartBackgroundBattle(1, BattleModeType.BATTLE_MODE_RUNE_DUNGEON);
            // The gold is read after the start and before the repeat ends, so the 900 difference
            // checked below is only what the repeats brought in.
            int _gold = UserDataManager.UserData.GetGold();
            RunUntil(() => _data.GetEndType() != BackgroundBattleEndType.NONE);
            Assert.Equal(BackgroundBattleEndType.BBET_COMPLETE_COUNT, _data.GetEndType());
            Assert.Equal(3, _data.GetCurrentRepeatCount());
            Assert.Equal(_gold + 900, UserDataManager.UserData.GetGold());
            // The first two result entries, in the list's order, carry the counts 900 and 6; the
            // 900 matches the gold gained.
            Assert.Equal(new[] { 900, 6 }, _data.GetRepeatResultList().Values.Take(2).Select(x => x._count));
            Assert.Equal(7, BackgroundBattleManager.Instance.GetClearTurnByBattleIndex(901));
            // The window's state label names the end type only once it refreshes, so it is waited
            // on rather than read at once.
            RunUntil(() => LabelText("SpecialModeWindow/Contents/BackgroundBattleState").Contains("BBET_COMPLETE_COUNT"));
        }

        [Fact]
        public void AnEventDungeonWhosePeriodEndedIsCancelledAfterItsTerm()
        {
            BackgroundBattleRepeatData _data = StartBackgroundBattle(12, BattleModeType.BATTLE_MODE_EVENT_DUNGEON);
            // The end is judged by the refund entry's arrival in the result list; the end type,
            // count and liveness are checked only after that.
            RunUntil(() => _data.GetRepeatResultList().Values.Any(x => x._type == (int)ElementType.ET_RUNE_DUNGEON_TICKET));
            // The cancel reply's refund (2 tickets) is listed with its count.
            Assert.Equal(2, _data.GetRepeatResultList().Values.First(x => x._type == (int)ElementType.ET_RUNE_DUNGEON_TICKET)._count);
            Assert.Equal(BackgroundBattleEndType.BBET_MODE_CLOSE, _data.GetEndType());
            Assert.Equal(1, _data.GetCurrentRepeatCount());
            Assert.False(BackgroundBattleManager.Instance.IsLiveBackgroundBattle());
        }

        [Fact]
        public void AFullInventoryEndsTheRepeatAndTheLowestClearTurnIsKept()
        {
            BackgroundBattleRepeatData _data = StartBackgroundBattle(11, BattleModeType.BATTLE_MODE_EVENT_DUNGEON);
            // Caps the character inventory at the number already held, so it is full before any
            // repeat runs.
            UserDataManager.UserData.SetMaxCharInventory(CharInvenManager.GetInvenList().Count);
            RunUntil(() => _data.GetEndType() != BackgroundBattleEndType.NONE);
            // The cap is put back to 50 before the assertion, so a failing check does not leave a
            // capped inventory behind.
            UserDataManager.UserData.SetMaxCharInventory(50);
            Assert.Equal(BackgroundBattleEndType.BBET_FULL_INVENTORY, _data.GetEndType());

            // The clear turn keeps the lowest value: 9 after the recorded 7 leaves 7, then 4
            // replaces it, and 0 is ignored rather than taken as a lower turn, so 4 remains.
            BackgroundBattleManager.Instance.SetClearTurnByBattleIndex(911, 9);
            Assert.Equal(7, BackgroundBattleManager.Instance.GetClearTurnByBattleIndex(911));
            BackgroundBattleManager.Instance.SetClearTurnByBattleIndex(911, 4);
            BackgroundBattleManager.Instance.SetClearTurnByBattleIndex(911, 0);
            Assert.Equal(4, BackgroundBattleManager.Instance.GetClearTurnByBattleIndex(911));
        }

        [Fact]
        public void ATutorialIsSteppedThroughWithItsFocusAndGuideThenReplayedAndEnded()
        {
            LoginToLobby();
            // The help text starts at alpha 0 and fades to 1 over frames, so its content is read
            // only after the fade ends.
            Tap("TutorialButton Open 1001");
            Assert.Equal("Captain Elin", LabelText("NewbieTutorialManager/HelpPopUp/NpcName"));
            Assert.Equal(0f, Find("NewbieTutorialManager/HelpPopUp/Text").GetComponent<UILabel>().alpha);
            RunUntil(() => Find("NewbieTutorialManager/HelpPopUp/Text").GetComponent<UILabel>().alpha == 1f);
            Assert.Equal("Welcome, " + UserDataManager.UserData.GetID() + "! Let me show you around.", LabelText("NewbieTutorialManager/HelpPopUp/Text"));
            // On the first step the popup sits at y 245. By the third step it has moved to -245,
            // the focus is at x 300 and a guide arrow has been spawned.
            Assert.Equal(245f, Find("NewbieTutorialManager/HelpPopUp").transform.localPosition.y);

            Tap("NewbieTutorialManager OnNextStepButton");
            Tap("NewbieTutorialManager OnNextStepButton");
            Assert.Equal("Tap Campaign to start your first battle.", LabelText("NewbieTutorialManager/HelpPopUp/Text"));
            Assert.Equal(300f, Find("NewbieTutorialManager/Focus").transform.localPosition.x);
            Assert.Equal(-245f, Find("NewbieTutorialManager/HelpPopUp").transform.localPosition.y);
            Assert.NotNull(Find("NewbieTutorialManager/Guide/GuideArrow(Clone)"));

            // Replay goes back to the greeting. One frame is run so that the destroyed guide arrow
            // is really gone before Find looks for it.
            Tap("NewbieTutorialManager OnClickRePlay");
            Engine.Frame();
            Assert.Null(Find("NewbieTutorialManager/Guide/GuideArrow(Clone)"));
            Assert.StartsWith("Welcome", LabelText("NewbieTutorialManager/HelpPopUp/Text"));
            // Three pairs of focus taps step through to the end. The manager object is then gone
            // and tutorial 1001 is marked as done for the user.
            for (int i = 0; i < 3; ++i)
            {
                Tap("Focus OnClick");
                Tap("Focus OnClick");
            }
            Assert.Null(Find("NewbieTutorialManager"));
            Assert.True(UserDataManager.UserData._isTutorial(1001));
        }

        [Fact]
        public void TheDueAttendanceRewardPlaysItsEventIgnoringTapsThenShowsTheRewardAndCloses()
        {
            string _login = File.ReadAllText(Path.Combine(_serverData, "platformLogin.json"));
            // Turns the shipped attendance count 3 reward 0 into count 4 reward 1, so a reward is
            // due at login. The replace matches the exact spacing, so a reformatted file would
            // leave the reply unchanged.
            WriteApi("platformLogin", _login.Replace("\"attendance\": { \"count\": 3, \"reward\": 0 }", "\"attendance\": { \"count\": 4, \"reward\": 1 }"));
            LoginToLobby();
            RunUntil(() => Find("AttendanceChekWindow") != null);
            // The jewels are read before any tap, so the later check counts only the day-4 reward
            // of 20.
            int _jewelry = UserDataManager.UserData.GetJewelry();
            Assert.Equal("Day 4: Jewels x20", LabelText("AttendanceChekWindow/AttendanceItemList/Day4"));
            // Close and week-item taps during the reward event are ignored: the window stays and
            // day 4 is still unchecked.
            Tap("AttendanceChekWindow OnClickCloseWindow");
            Tap("AttendanceChekWindow OnClickWeekItem 1");
            Assert.NotNull(Find("AttendanceChekWindow"));
            Assert.Equal("Day 4: Jewels x20", LabelText("AttendanceChekWindow/AttendanceItemList/Day4"));

            // The event ends with the card viewer. By then day 4 is checked, 20 jewels have been
            // added and no reward is due.
            RunUntil(() => Find("CardViewer") != null);
            Assert.Equal("Day 4: Jewels x20 (checked)", LabelText("AttendanceChekWindow/AttendanceItemList/Day4"));
            Assert.Equal(_jewelry + 20, UserDataManager.UserData.GetJewelry());
            Assert.EndsWith(" 20", LabelText("CardViewer/Text"));
            Assert.False(UserDataManager._attendanceSetData.IsRewardDue());
            // A week-item tap after the reward moves the list on, so its first row then reads day
            // 8.
            Tap("AttendanceChekWindow OnClickWeekItem 1");
            Assert.Equal("Day 8: Gold x5000", LabelText("AttendanceChekWindow/AttendanceItemList/Day1"));
            // After the reward the first close opens the newbie attendance package, the next one
            // closes it.
            Tap("AttendanceChekWindow OnClickCloseWindow");
            Assert.NotNull(Find("AttendanceChekWindow"));
            Tap("AttendanceChekWindow OnClickCloseWindow");
            Assert.Null(Find("AttendanceChekWindow"));
        }

        [Fact]
        public void TheBonusTooltipListsTheBoostAndTheWeeksBoostOfTheStagesExperience()
        {
            StartServer();
            // The week, chapter level, stage index 4, mode and a fresh ResultData are all set
            // before scene 7 loads.
            WeekBoostData.CrrentWeek = 0;
            UserCampaignManager.SetSelectChapterLevel(0, StageLevelValue.SLV_LEVEL0);
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_CAMPAIGN_SEASON1, true);
            BattlePlayManager.SetPlayDataByCampaignSelecter(CampaignModeData.Data(0).GetCampaignBattleBasicByIndex(4));
            BattlePlayManager.ResultData = new ResultData();
            LoadingManager.LoadLevelAsync(7, string.Empty);
            RunUntil(() => Engine.LoadedScene == 7 && Find("BonusExpButton") != null);
            Tap("BonusExpButton Open 601");
            Transform _items = Find("BonusExpToolTip/Items").transform;
            // One row per bonus, the experience boost then the week's boost, read from each row's
            // Exp label in child order.
            Assert.Equal(new[] { "Experience boost +50", "Weekly boost +10" }, Enumerable.Range(0, _items.childCount).Select(i => _items.GetChild(i).Find("Exp").GetComponent<UILabel>().text));
            // With exactly two rows, the second is the last and its divider line is hidden.
            Assert.False(_items.GetChild(1).Find("Line").gameObject.activeSelf);
            // This class has no Dispose that resets the mode, so the test resets it itself.
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_NONE, true);
        }
    }
}
