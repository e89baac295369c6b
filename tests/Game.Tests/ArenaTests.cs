/*
 * Checks the arena window reached from the lobby: the story on first entry, the tournament reward
 * claim, the tier up, the AI opponents' list and the battle it starts, the refusals, the AI deck
 * seed, and the saving of usable characters. StartLobby resets the static arena and battle-mode
 * state, writes the arena's replies (with OwnerData building the owner's reply from a rating, a
 * sword count and two flags), starts the server and loads the lobby. EnterArena then opens the
 * arena and waits for its character list. The seed and save-request tests call ArenaBattleAIBasic,
 * BattleDeckGeneratorData and ArenaUsableCharSaveRequest directly, with no scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ArenaTests : GameTest
    {
        /// <summary>
        /// The default phase reply: phase 2 open, with today's arena open.
        /// </summary>
        const string PhaseOpen = "{\"result\":0,\"phase\":2,\"phase_open\":1,\"today_arena_state\":1,\"new_phase_ranking\":0}";

        /// <summary>
        /// Builds the owner's arena reply. The top rating equals the rating, and rank 42 with 7
        /// wins and 3 losses is fixed; only the rating, the swords and the two flags vary.
        /// </summary>
        static string OwnerData(int _rating, int _swords, int _tournamentReward, int _newSeason)
        {
            return "{\"result\":0,\"arena_rating\":" + _rating + ",\"arena_top_rating\":" + _rating + ",\"arena_rank\":42,\"win_count\":7,\"lose_count\":3,\"arena_sword\":"
                + _swords + ",\"new_season\":" + _newSeason + ",\"tournament_reward\":" + _tournamentReward + "}";
        }

        /// <summary>
        /// A fresh session's arena data, the replies of the arena's entry, and the lobby.
        /// </summary>
        void StartLobby(int _rating, int _swords, int _tournamentReward = 0, int _newSeason = 0, string _phase = PhaseOpen)
        {
            // Clears the static owner data and battle mode so values left by an earlier test can't
            // change what the window shows.
            ArenaManager.SetOwnerArenaData(0, 0, 0, 0, 0, false);
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_NONE, false);
            UserDataManager.UserData.SetMaxCharInventory(50);
            WriteApi("arenaPhaseInfo", _phase);
            WriteApi("ownerArenaData", OwnerData(_rating, _swords, _tournamentReward, _newSeason));
            WriteApi("arenaUsableCharSelect", "{\"result\":0,\"char_inven_index_list\":\"3*7*12*\"}");
            StartServer();
            Engine.LoadScene((int)ESceneIndex.GAME_LOBBY);
            Engine.Frame();
        }

        /// <summary>Taps the lobby's Arena button and skips the story talk when it shows.</summary>
        void EnterArena()
        {
            Find("LobbyUI/RightBlind/ArenaButton").SendMessage("OnClick");
            // The story plays only on the first entry, so Skip is sent only while its window
            // shows.
            if (Find("LargeTalkWindow") != null)
                Find("LargeTalkWindow").SendMessage("OnClickSkip");
            RunUntil(() => LabelText("ArenaWindow/Contents/UsableCharContain/CharList").Length > 0);
        }

        [Fact]
        public void ArenaEntryPlaysTheStoryThenLoadsTheDataClaimsTheRewardsAndShowsTheTierUp()
        {
            // The claim reply grants 50 jewelry, a cheer item listed as Gold 1000, and 500 more
            // gold. The gold rises by 1000 + 500 = 1500, as checked below.
            WriteApi("arenaTournamentReward", "{\"result\":0,\"champion_owner_index\":7,\"advance_reward_jewelry\":50,\"advance_reward_unique_ticket\":0,\"advance_win_count\":2,"
                + "\"cheer_1\":{\"index\":9001,\"type\":7,\"code\":0,\"count\":1000},\"cheer_reward_jewelry\":0,\"cheer_reward_gold\":500,\"cheer_reward_unique_ticket\":0}");
            // Rating 1450 and five swords, with both the tournament reward flag and the new season
            // flag on.
            StartLobby(1450, 5, 1, 1);
            int _gold = UserDataManager.UserData.GetGold();

            Find("LobbyUI/RightBlind/ArenaButton").SendMessage("OnClick");
            Assert.Equal("Welcome to the arena, challenger.", LabelText("LargeTalkWindow/Text"));
            // Twenty frames with the story still open leave the info label empty, so the data
            // loads only after the story ends.
            for (int i = 0; i < 20; ++i)
                Engine.Frame();
            Assert.Equal("", Find("ArenaWindow/Contents/RewardInfoContain/Info").GetComponent<UILabel>().text);

            // Two Next taps end the story. The data then loads, and the reward claim opens its
            // window.
            Find("LargeTalkWindow").SendMessage("OnClickNext");
            Find("LargeTalkWindow").SendMessage("OnClickNext");
            Assert.Null(Find("LargeTalkWindow"));
            RunUntil(() => Find("TournamentCheerGetReward") != null);
            Assert.Equal("Rating 1450 (top 1450)  Rank 42  7 wins 3 losses  Tier Silver", LabelText("ArenaWindow/Contents/RewardInfoContain/Info"));
            Assert.Equal("Phase 2: matches are open", LabelText("ArenaWindow/Contents/PhaseItemList/Phase"));
            Assert.Equal("You advanced with 2 wins.", LabelText("TournamentCheerGetReward/Advance"));
            Assert.Equal("Jewelry 50\nGold 1000\nGold 500", LabelText("TournamentCheerGetReward/RewardList"));
            Assert.Equal(_gold + 1500, UserDataManager.UserData.GetGold());
            Assert.Null(Find("ArenaTierUpWindow"));

            // Each reward then shows in the viewer; the last one's close brings the new season box.
            Find("TournamentCheerGetReward").SendMessage("OnClose");
            // Closing the claim window walks through the rewards in the card viewer in list order.
            foreach (string _reward in new[] { "Jewelry 50", "Gold 1000", "Gold 500" })
            {
                Assert.Equal(_reward, LabelText("CardViewer/Text"));
                Find("CardViewer").SendMessage("OnClose");
            }
            Assert.Equal("A new arena season has begun.", LabelText("MessageBox/Text"));
            Find("MessageBox").SendMessage("OnClickOk");

            // Back in the arena later with a rating of the next tier: the story is not told again
            // and the tier up window opens.
            Find("ArenaWindow").SendMessage("OnClose");
            // 1650 reads as Gold where 1450 read as Silver, so this entry opens the tier up
            // window.
            WriteApi("ownerArenaData", OwnerData(1650, 5, 0, 0));
            Find("LobbyUI/RightBlind/ArenaButton").SendMessage("OnClick");
            Assert.Null(Find("LargeTalkWindow"));
            RunUntil(() => Find("ArenaTierUpWindow") != null);
            Assert.Equal("You reached the Gold tier!", LabelText("ArenaTierUpWindow/Ment"));
        }

        [Fact]
        public void AnAlreadyClaimedRewardSaysSoAndTheBoxsOkGivesTheLobbyBack()
        {
            // Result 3 on the claim shows the already-claimed box, and its OK closes the arena
            // window too.
            WriteApi("arenaTournamentReward", "{\"result\":3}");
            StartLobby(1450, 5, 1);
            EnterArena();
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal("The tournament rewards were claimed already.", LabelText("MessageBox/Text"));
            Find("MessageBox").SendMessage("OnClickOk");
            Assert.Null(Find("ArenaWindow"));
            RunUntil(() => Find("LobbyUI/RightBlind/ArenaButton") != null);
        }

        [Fact]
        public void AiListShowsTheOpponentsAndAChosenOneStartsTheBattleWithItsDeck()
        {
            StartLobby(1400, 5);
            EnterArena();
            Find("ArenaWindow/Contents/AiBattleButton").SendMessage("OnClick");
            Transform _grid = Find("ArenaModeAiModal/Grid").transform;
            // Row 0 becoming active marks the list as filled.
            RunUntil(() => _grid.GetChild(0).gameObject.activeSelf);

            // Three listed opponents (the hidden bot is not), each with its tier and honour; the one
            // above the top rating is locked, the one at it is not.
            Assert.Equal(6, _grid.childCount);
            Assert.False(_grid.GetChild(3).gameObject.activeSelf);
            string[] _names = { "Rookie Squad", "Veteran Guard", "Champion's Circle" };
            string[] _tiers = { "Bronze", "Silver", "Gold" };
            string[] _honour = { "Honour 15", "Honour 30", "Honour 60" };
            for (int i = 0; i < 3; ++i)
            {
                Transform _row = _grid.GetChild(i);
                Assert.Equal(_names[i], _row.Find("Name").GetComponent<UILabel>().text);
                Assert.Equal(_tiers[i], _row.Find("Tier").GetComponent<UILabel>().text);
                Assert.Equal(_honour[i], _row.Find("CurrencyIcon(Clone)/Count").GetComponent<UILabel>().text);
                // Rows 0 and 1 show a battle button. Row 2 needs a top rating of 1800, above the
                // 1400 given here, so it shows the lock instead.
                Assert.Equal(i < 2, _row.Find("BattleButton").gameObject.activeSelf);
                Assert.Equal(i == 2, _row.Find("RatingLock").gameObject.activeSelf);
            }
            Assert.Equal("Opens at top rating 1800", _grid.GetChild(2).Find("RatingLock").GetComponent<UILabel>().text);

            _grid.GetChild(1).Find("BattleButton").gameObject.SendMessage("OnClick");
            Engine.Frame();

            // Veteran Guard: code 20 + rating 1400 + 7 wins + 3 losses.
            List<SimpleBattleData> _deck = BattleDeckGeneratorData.GetGeneratorDeckList((int)FESTIVAL_MODE_TYPE.FMT_PVP_ARENA, 20, 1430, 1);
            // Scene 7, the battle scene, is asked for and loads.
            Assert.Equal(7, Engine.LoadedScene);
            Assert.Equal(BattleModeType.BATTLE_MODE_AI_ARENA, BattlePlayManager.GetBattleModeType());
            Assert.True(BattlePlayManager.IsBattleStart());
            Assert.Equal(3, BattlePlayManager.GetBackgroundMapIndex());
            Assert.Equal(1430, BattlePlayManager.GetBattleSeed());
            // The owner's list is the usable list from the arenaUsableCharSelect reply, 3*7*12*.
            Assert.Equal(new uint[] { 3, 7, 12 }, BattlePlayManager.GetOwnerInvenIndexList());
            // Code times 100 plus level lets the two decks be compared by value, entry by entry.
            Assert.Equal(_deck.ConvertAll(x => x._code * 100 + x._level), BattlePlayManager.GetEnemyDeckList().ConvertAll(x => x._code * 100 + x._level));
        }

        [Fact]
        public void BattleAndMatchAreRefusedWithTheirBoxWithoutSwordsOnAClosedDayOrWithAFullInventory()
        {
            // A battle that an earlier test started (BattlePlayManager is static) is not this one's.
            BattlePlayManager.SetBattleModeType(BattlePlayManager.GetBattleModeType(), true);
            // No swords, so the first click is refused for that.
            StartLobby(1400, 0, 0, 0, PhaseOpen);
            EnterArena();
            Find("ArenaWindow/Contents/AiBattleButton").SendMessage("OnClick");
            Transform _grid = Find("ArenaModeAiModal/Grid").transform;
            RunUntil(() => _grid.GetChild(0).gameObject.activeSelf);
            GameObject _button = _grid.GetChild(0).Find("BattleButton").gameObject;

            _button.SendMessage("OnClick");
            Assert.Equal("Not enough arena swords for today.", LabelText("MessageBox/Text"));

            // Each refusal is lifted in turn so the next check is reached: swords, then the day's
            // arena state, then inventory room.
            UserDataManager.DailyData.SetArenaSword(5);
            GlobalDateManager.SetTodayArenaState(0);
            _button.SendMessage("OnClick");
            Assert.Equal("The arena is closed today.", LabelText("MessageBox/Text"));

            GlobalDateManager.SetTodayArenaState(1);
            // A maximum of one less than the number held counts as full, for the AI battle and for
            // matching alike.
            UserDataManager.UserData.SetMaxCharInventory(CharInvenManager.GetInvenList().Count - 1);
            _button.SendMessage("OnClick");
            Assert.Equal("The character inventory is full. Make room before the battle.", LabelText("MessageBox/Text"));
            Find("MessageBox").SendMessage("OnClickOk");
            Find("ArenaWindow/Contents/MatchingButton").SendMessage("OnClick");
            Assert.Equal("The character inventory is full. Make room before the battle.", LabelText("MessageBox/Text"));
            UserDataManager.UserData.SetMaxCharInventory(50);

            // Nothing started: the game is still in the lobby and no battle has begun.
            Engine.Frame();
            Assert.Equal((int)ESceneIndex.GAME_LOBBY, Engine.LoadedScene);
            Assert.False(BattlePlayManager.IsBattleStart());
        }

        [Fact]
        public void SeedIsCodeRatingWinsAndLossesAndTheSameSeedGivesTheSameDeck()
        {
            // Rating 1500, 7 wins and 3 losses. PVE adds code, rating, wins and losses: 10 + 1500
            // + 7 + 3 = 1520. PVP adds code and rating only: 10 + 1500 = 1510.
            ArenaManager.SetOwnerArenaData(1500, 1500, 1, 7, 3, false);
            ArenaBattleAIBasic _basic = new ArenaBattleAIBasic { _code = 10 };
            Assert.Equal(1520, _basic.GetCreateSeed(ArenaAIModeType.AAMT_PVE_AI));
            Assert.Equal(1510, _basic.GetCreateSeed(ArenaAIModeType.AAMT_PVP_AI));

            // The same arguments give the same four characters, all with different codes, each at
            // level 18 to 22. Index 9 gives an empty list.
            List<SimpleBattleData> _deck = BattleDeckGeneratorData.GetGeneratorDeckList(1, 20, 1520, 2);
            List<SimpleBattleData> _again = BattleDeckGeneratorData.GetGeneratorDeckList(1, 20, 1520, 2);
            Assert.Equal(4, _deck.Count);
            Assert.Equal(_deck.ConvertAll(x => x._code * 100 + x._level), _again.ConvertAll(x => x._code * 100 + x._level));
            Assert.Equal(4, new HashSet<int>(_deck.ConvertAll(x => x._code)).Count);
            foreach (SimpleBattleData _data in _deck)
                Assert.InRange(_data._level, 18, 22);

            // The leader is the deck's strongest character: most stars, then level.
            ArenaAiItemData _item = new ArenaAiItemData(new ArenaBattleAIBasic { _code = 30, _genValue = 30, _battleDeckGenCharXmlIndex = 2 });
            // The leader is one of the deck's own entries, and no entry's value exceeds the
            // leader's.
            Assert.Contains(_item.GetLeaderBattleData(), _item.GetSimpleDeckData());
            Assert.All(_item.GetSimpleDeckData(), x => Assert.True(x.GetSimpleCharacterValue() <= _item.GetLeaderBattleData().GetSimpleCharacterValue()));
            Assert.Empty(BattleDeckGeneratorData.GetGeneratorDeckList(1, 20, 1520, 9));
        }

        [Fact]
        public void UsableCharactersAreSavedAsAStarListAndReadBackAndAFailedSaveKeepsTheOldList()
        {
            StartLobby(1400, 5);
            EnterArena();
            Assert.Equal("Arena characters: 3, 7, 12", LabelText("ArenaWindow/Contents/UsableCharContain/CharList"));

            Find("ArenaWindow/Contents/UsableCharContain/UsableCharButton").SendMessage("OnClick");
            GameObject _itemList = Find("ArenaUsableCharSelectWindow/UsableCharItemList");
            // Clicking 12 drops it and clicking 5 adds it, which gives 3, 7, 5 once saved.
            _itemList.SendMessage("OnClickChar", 12);
            _itemList.SendMessage("OnClickChar", 5);
            // Splitting the request text on quotes puts the list value at index 3. Each index is
            // followed by '*', and an empty list gives nothing.
            Assert.Equal("3*7*5*", new ArenaUsableCharSaveRequest(new List<uint> { 3, 7, 5 }, null).GetRequestText().Split('"')[3]);
            Assert.Equal("", new ArenaUsableCharSaveRequest(new List<uint>(), null).GetRequestText().Split('"')[3]);

            // A failing save shows its box and keeps 3, 7, 12. Only result 0 replaces the list and
            // closes the window.
            WriteApi("arenaUsableCharSave", "{\"result\":1}");
            Find("ArenaUsableCharSelectWindow/SaveButton").SendMessage("OnClick");
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal("The arena characters could not be saved.", LabelText("MessageBox/Text"));
            Assert.Equal(new uint[] { 3, 7, 12 }, ArenaManager.GetUsableCharList());

            WriteApi("arenaUsableCharSave", "{\"result\":0}");
            Find("ArenaUsableCharSelectWindow/SaveButton").SendMessage("OnClick");
            RunUntil(() => Find("ArenaUsableCharSelectWindow") == null);
            Assert.Equal(new uint[] { 3, 7, 5 }, ArenaManager.GetUsableCharList());
            Assert.Equal("Arena characters: 3, 7, 5", LabelText("ArenaWindow/Contents/UsableCharContain/CharList"));
        }
    }
}
