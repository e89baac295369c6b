/*
 * Drives lobby features right after LoginToLobby. A territory deck change whose success reply
 * stores the deck and shows a message; a change answered with result 1 that changes nothing; the
 * mileage help window and its reward icons; and a bought play count that takes jewels and updates
 * the daily data. Requests go straight through WebServerModule, and the tests poll frames until
 * the reply's message box appears.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The smaller parts that run in the lobby: the territory deck (job 31), the mileage help and
    /// the charge-mode play count (job 33). The requests are sent as their missing screens would.
    /// </summary>
    public class SmallPartsLobbyTests : LobbyLoginTest
    {
        [Fact]
        public void TerritoryDeckIsSavedAndItsRecordReadsItsWinner()
        {
            LoginToLobby();
            List<CharInvenBasic> _chars = CharInvenManager.GetInvenList();
            // The null middle entry is an empty slot. The stored list must equal this one, null
            // included, so the save keeps slot positions.
            List<BattleCharData> _deck = new List<BattleCharData> { new BattleCharData(_chars[0], 4, 1), null, new BattleCharData(_chars[1], 7, 2) };
            WebServerModule.instance.Request(new ChangeTerritoryDeckInfoRequest(3, _deck, null));
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal("The territory deck has been saved.", LabelText("MessageBox/Text"));
            Assert.Equal(_deck, TerritorialManager.GetTerritoryInvenBasicByObjectIndex(3, false)._deckList);

            TerritorialBattleResultRecordData _record = new TerritorialBattleResultRecordData();
            // A new record has no winner, so it does not count as a battle record until
            // SetBattleWinner gives it one.
            Assert.False(_record.IsBattleRecord());
            _record.SetBattleWinner(ResultType.RESULT_BLUE_WIN);
            Assert.True(_record.IsBattleRecord());
            Assert.Equal(ResultType.RESULT_BLUE_WIN, _record.GetBattleWinner());
        }

        [Fact]
        public void BarrierEndedReplyLeavesTheDeckAsItWas()
        {
            // The reply is overridden before login, so the deck change for object index 8 is
            // answered with result 1.
            WriteApi("changeTerritoryDeckInfo", "{\"result\":1}");
            LoginToLobby();
            List<BattleCharData> _deck = new List<BattleCharData> { new BattleCharData(CharInvenManager.GetInvenList()[0], 4, 1) };
            WebServerModule.instance.Request(new ChangeTerritoryDeckInfoRequest(8, _deck, null));
            // Sixty frames give the reply time to arrive and be handled. With result 1, no
            // territory entry is created for index 8 and no message box opens.
            for (int i = 0; i < 60; ++i)
                Engine.Frame();
            Assert.Null(TerritorialManager.GetTerritoryInvenBasicByObjectIndex(8, false));
            Assert.Null(Find("MessageBox"));
        }

        [Fact]
        public void MileageHelpListsTheRewardsAndShowsEachBox()
        {
            LoginToLobby();
            Assert.True(Launcher.Program.Tap("MileageHelpButton OnClick"));
            Assert.Equal(new[] { "Bronze box", "Silver box", "Gold box" }, new[] { LabelText("MileageHelpWindow/Reward1"), LabelText("MileageHelpWindow/Reward2"), LabelText("MileageHelpWindow/Reward3") });
            Assert.Equal(new[] { "100", "300", "500" }, new[] { LabelText("MileageHelpWindow/Count1"), LabelText("MileageHelpWindow/Count2"), LabelText("MileageHelpWindow/Count3") });

            // The second reward's icon carries its count label, and tapping it opens the card
            // viewer on that item.
            Assert.Equal("Chance Box x3", LabelText("MileageHelpWindow/Reward2/ItemIcon(Clone)/Count"));
            Assert.True(Launcher.Program.Tap("MileageHelpWindow/Reward2/ItemIcon(Clone) OnClick"));
            Assert.Equal("Chance Box 1", LabelText("CardViewer/Text"));
        }

        [Fact]
        public void PlayCountIsBoughtWithItsCostTakenFromTheCurrency()
        {
            LoginToLobby();
            // The jewel count is read before the request so the cost of 50 can be checked as a
            // difference.
            int _jewels = UserDataManager.UserData.GetJewelry();
            WebServerModule.instance.Request(new ChargeModePlayCountRequest(1, null));
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal("More plays bought: 5 plays left today.", LabelText("MessageBox/Text"));
            Assert.Equal(_jewels - 50, UserDataManager.UserData.GetJewelry());
            // The purchase also leaves the daily growth-mode win limit reserve count at 2.
            Assert.Equal(2, UserDataManager.DailyData.GetGrowthModeWinLimitReserveCount());
        }
    }
}
