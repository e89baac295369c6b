/*
 * Each test builds the battle ready screen from a fixed state. The constructor sets the level,
 * 5000 gold, no added save slots, three owned characters and canned replies for the saved deck
 * list, the slot purchase and the spin-off start, then starts the server; Dispose clears the
 * battle mode. LoadCampaignStage loads stage index 4 of campaign season 1 into scene 7 and waits
 * for the deck slot list to fill. After that, tests tap the window's commands and read its labels,
 * and BlueTeam reads the started battle's blue team names in child order. In the help label, white
 * counts are within the mode's limit and red counts are over it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The battle ready screen (job 14) of scene 7 before a campaign or spin-off stage, as the stage
    /// starters load it: the user owns characters 1001 (Ardin, grade 1, level 5), 1002 (grade 3,
    /// level 12) and 1003 (grade 2, level 8), and the server keeps two saved decks.
    /// </summary>
    public class BattleReadyTests : GameTest
    {
        public BattleReadyTests()
        {
            UserDataManager.UserData.SetLevel((short)4);
            UserDataManager.UserData.SetGold(5000);
            // With no added slots, the list shows the two saved decks plus an empty slot 3, and
            // one purchase adds slot 4.
            UserDataManager.UserData.SetAddSaveSlot(0);
            CharInvenManager.ReGameInit();
            CharInvenManager.InsertInven(new CharInvenBasic(1001, 10011, 5, 0, 0, 0, 0, 30, 0, 0, 0, 0, 0), false);
            CharInvenManager.InsertInven(new CharInvenBasic(1002, 10023, 12, 0, 0, 0, 0, 30, 0, 0, 0, 0, 0), false);
            CharInvenManager.InsertInven(new CharInvenBasic(1003, 10032, 8, 0, 0, 0, 0, 30, 0, 0, 0, 0, 0), false);
            // Deck lists join the owned ids with '*'. "Attack" holds 1003 then 1001, and "All"
            // holds all three in key order.
            WriteApi("selectSavedUserDeckList", "{\"result\":0,\"0\":{\"no\":1,\"title\":\"Attack\",\"deck_list\":\"1003*1001*\"},\"1\":{\"no\":2,\"title\":\"All\",\"deck_list\":\"1001*1002*1003*\"}}");
            WriteApi("buySaveUserDeckSlot", "{\"result\":0,\"deck_slot_buy_count\":1}");
            WriteApi("userCampaignSpinoffStageStart", "{\"result\":0,\"rand_seed\":7}");
            StartServer();
            GameObject _sound = new GameObject("SoundManager");
            _sound.AddComponent<SoundManager>()._audioSourceBGM = _sound.AddComponent<AudioSource>();
            // The sort is reset to star, descending, before every test, so the sort-keeping test
            // starts from a known state.
            UserDataManager.BattleCharInvenSortType = (int)CharSortType.CIST_STAR;
            UserDataManager.BattleCharInvenSortDescending = true;
        }

        public override void Dispose()
        {
            // Clears the mode set by the stage loaders, so the next test starts with no battle
            // mode.
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_NONE, true);
            base.Dispose();
        }

        static void Tap(string _line)
        {
            Assert.True(Launcher.Program.Tap(_line), _line);
        }

        void LoadCampaignStage()
        {
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_CAMPAIGN_SEASON1, true);
            BattlePlayManager.SetPlayDataByCampaignSelecter(CampaignModeData.Data(0).GetCampaignBattleBasicByIndex(4));
            LoadingManager.LoadLevelAsync(7, string.Empty);
            // An empty deck slot label means the saved deck reply has not been shown yet, so the
            // wait covers both the scene load and that reply.
            RunUntil(() => Engine.LoadedScene == 7 && LabelText("BattleReadyExtendWindow/DeckSlotList").Length > 0);
        }

        static string[] BlueTeam()
        {
            Transform _team = Find("Battle/BlueTeam").transform;
            // The child order of the blue team is the order of the deck that started the battle.
            return Enumerable.Range(0, _team.childCount).Select(i => _team.GetChild(i).Find("Name").GetComponent<UILabel>().text).ToArray();
        }

        [Fact]
        public void ASavedDeckIsChosenSortedAndStartedAndASlotIsBoughtFromTheGold()
        {
            LoadCampaignStage();
            Assert.Equal("Slot 1 Attack (2)\nSlot 2 All (3)\nSlot 3  (0)", LabelText("BattleReadyExtendWindow/DeckSlotList"));
            // The deck the screen starts with holds three characters at cost 6, against the
            // campaign's limits of 5 and 26.
            Assert.Equal("Characters [ffffff]3[-][ffffff]/5[-] Cost [ffffff]6[-][ffffff]/26[-]", LabelText("BattleReadyExtendWindow/StateTip/Help"));
            Assert.Equal("[Start]", LabelText("BattleReadyExtendWindow/MainButtons/StartButton"));
            // The campaign screen offers the repeat button and no "must" sort, which only the
            // spin-off shows.
            Assert.NotNull(Find("BattleReadyExtendWindow/MainButtons/BattleRepeatButton"));
            Assert.Null(Find("BattleReadyExtendWindow/SortWindow/SortMust"));

            Tap("SaveDeckButton OnClick");
            // Slot 1 loads "Attack" with its two characters.
            Tap("BattleReadyExtendWindow OnClickDeckSlot 1");
            Assert.StartsWith("Characters [ffffff]2[-]", LabelText("BattleReadyExtendWindow/StateTip/Help"));
            // One tap on level sorts by level descending (v). Deck members are tagged "(deck)":
            // 1002 at level 12, then 1003, then 1001.
            Tap("SortLevel OnClick");
            Assert.Equal("[Level v]", LabelText("BattleReadyExtendWindow/SortWindow/SortLevel"));
            Assert.Equal("1002 Belle Lv 12\n1003 Cain Lv 8 (deck)\n1001 Ardin Lv 5 (deck)", LabelText("BattleReadyExtendWindow/CharList"));

            Tap("BuySlotButton OnClick");
            RunUntil(() => LabelText("BattleReadyExtendWindow/DeckSlotList").Contains("Slot 4"));
            // The purchase takes 1000 gold, from 5000 to 4000, once slot 4 appears.
            Assert.Equal(4000, UserDataManager.UserData.GetGold());

            Tap("StartButton OnClick");
            RunUntil(() => Find("Battle/BlueTeam/BlueTeamChar1") != null);
            Assert.Null(Find("BattleReadyExtendWindow"));
            // The battle starts with slot 1's deck in its stored order, Cain then Ardin, and the
            // ready window is gone.
            Assert.Equal(new[] { "Cain", "Ardin" }, BlueTeam());
        }

        [Fact]
        public void ADeckPastTheModesLimitShowsTheWarningColourAndStartsNothing()
        {
            // Spin-off stage 104 lets two characters in; the campaign's stages five.
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_CAMPAIGN_SPINOFF, true);
            BattlePlayManager.SetPlayDataByCampaignSpinoffSelecter(CampaignSpinoffModeData.GetCampaignBattleBasicByIndex(104));
            LoadingManager.LoadLevelAsync(7, string.Empty);
            RunUntil(() => Engine.LoadedScene == 7 && LabelText("BattleReadyExtendWindow/DeckSlotList").Length > 0);
            // This mode shows "Required" in place of cost and offers the must sort in place of the
            // cost sort.
            Assert.Equal("Characters [ffffff]2[-][ffffff]/2[-] Required [ffffff]0[-][ffffff]/0[-]", LabelText("BattleReadyExtendWindow/StateTip/Help"));
            Assert.NotNull(Find("BattleReadyExtendWindow/SortWindow/SortMust"));
            Assert.Null(Find("BattleReadyExtendWindow/SortWindow/SortCost"));

            Tap("BattleReadyExtendWindow OnClickDeckSlot 2");
            // Slot 2 holds three characters against a limit of two, so the count turns red. The
            // start is then ignored: after five frames the window stays and the blue team is
            // empty.
            Assert.StartsWith("Characters [ff0000]3[-][ffffff]/2[-]", LabelText("BattleReadyExtendWindow/StateTip/Help"));
            Tap("StartButton OnClick");
            for (int i = 0; i < 5; ++i)
                Engine.Frame();
            Assert.NotNull(Find("BattleReadyExtendWindow"));
            Assert.Empty(BlueTeam());

            // Tapping 1002 takes it out of the deck, leaving 2 of 2, so the start goes through
            // with Ardin then Cain, the stored order without Belle.
            Tap("BattleReadyExtendWindow OnClickChar 1002");
            Assert.StartsWith("Characters [ffffff]2[-]", LabelText("BattleReadyExtendWindow/StateTip/Help"));
            Tap("StartButton OnClick");
            RunUntil(() => Find("Battle/BlueTeam/BlueTeamChar2") != null);
            Assert.Equal(new[] { "Ardin", "Cain" }, BlueTeam());
        }

        [Fact]
        public void TheSortIsKeptAcrossBattlesAndOnlyLevelAndCostTurnRound()
        {
            LoadCampaignStage();
            Tap("SortLevel OnClick");
            // A second level tap turns the sort to ascending (^). Star tapped twice stays
            // descending, and moving back to level starts it descending again.
            Tap("SortLevel OnClick");
            Assert.Equal("[Level ^]", LabelText("BattleReadyExtendWindow/SortWindow/SortLevel"));
            Tap("SortStar OnClick");
            Tap("SortStar OnClick");
            Assert.Equal("[Star v]", LabelText("BattleReadyExtendWindow/SortWindow/SortStar"));
            Tap("SortLevel OnClick");
            Assert.Equal("[Level v]", LabelText("BattleReadyExtendWindow/SortWindow/SortLevel"));

            // Loading the stage again keeps the level sort descending, so the level-12 character
            // 1002 is listed first.
            LoadCampaignStage();
            Assert.Equal("[Level v]", LabelText("BattleReadyExtendWindow/SortWindow/SortLevel"));
            Assert.StartsWith("1002 ", LabelText("BattleReadyExtendWindow/CharList"));
        }

        [Fact]
        public void ASlotBoughtWithoutTheGoldShowsItsBoxAndAddsNoSlot()
        {
            // A result of 1 from the buy reply makes the screen show the not-enough-gold box. The
            // gold stays at 5000 and no deck with key 4 is added.
            WriteApi("buySaveUserDeckSlot", "{\"result\":1}");
            LoadCampaignStage();
            Tap("BuySlotButton OnClick");
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal("Not enough gold.", LabelText("MessageBox/Text"));
            Assert.Equal(5000, UserDataManager.UserData.GetGold());
            Assert.Null(CharDeckManager.GetCustomDeckBasicByKey(4));
        }
    }
}
