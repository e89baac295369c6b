/*
 * Exercises the arena tournament window from the lobby. It covers the group bracket and how
 * winners move up, cheers and their limits, the wait room and walkover results, observer mode and
 * the paired battle, and the one-time round-of-16 notice. It also covers the step table driven by
 * remaining seconds, empty places and byes, the refresh cooldown and the observer button's states.
 * The constructor resets the static tournament and observer state and rewrites the owner arena
 * reply, and Dispose clears the battle mode. Each test opens the window through OpenTournament,
 * swaps single replies with WriteApi, and moves the tournament clock with SetMinutesPlayed, which
 * the current step is computed from.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The arena tournament (jobs 11 and 12) from the lobby, with the server stand-in's replies: a
    /// tournament at its sixth step (the groups' finals), two rounds played in groups 1 and 2.
    /// </summary>
    public class TournamentTests : LobbyLoginTest
    {
        const string Bracket = "ArenaTournamentWindow/MatchInfoContain/";

        public TournamentTests()
        {
            // ArenaTournamentManager and ArenaObserverManager hold static state, so each test
            // starts from a reset manager with observer mode off.
            ArenaTournamentManager.ReGameInit();
            ArenaObserverManager.IsObserverMode = false;
            string _owner = File.ReadAllText(Path.Combine(_serverData, "ownerArenaData.json"));
            // Every test gets the arena data with tournament_reward and new_season set to 0. All
            // other fields stay as read, among them tournament_end_remain_seconds of -3300, which
            // is 55 minutes into the tournament.
            WriteApi("ownerArenaData", _owner.Replace("\"tournament_reward\": 1", "\"tournament_reward\": 0").Replace("\"new_season\": 1", "\"new_season\": 0"));
        }

        public override void Dispose()
        {
            // The observer and paired-match tests leave a tournament battle mode in the static
            // BattlePlayManager, so it is cleared before the base cleanup.
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_NONE, false);
            base.Dispose();
        }

        /// <summary>A bracket cell (1 to 4 the first matches, 5 and 6 the semifinals, 7 the top), or a part of it.</summary>
        static string Cell(int _match, string _part = null)
        {
            // For example, Cell(7, "RoundTitle") gives
            // "ArenaTournamentWindow/MatchInfoContain/Match7/Cell(Clone)/RoundTitle", while
            // Cell(7) is the cell itself, which receives OnClickMatchInfo.
            return Bracket + "Match" + _match + "/Cell(Clone)" + (_part == null ? "" : "/" + _part);
        }

        static string Player(string _part)
        {
            // Paths inside the match detail window opened from a cell, where Player1 is the cell's
            // first player.
            return "ArenaTournamentMatchDetailInfoWindow/" + _part;
        }

        /// <summary>
        /// With _isBracketAwaited false, control returns as soon as the tournament button is
        /// tapped, before the bracket's entry list arrives. The wait-room test needs this.
        /// </summary>
        void OpenTournament(bool _isBracketAwaited = true)
        {
            LoginToLobby();
            Tap("ArenaButton", "OnClick");
            // The arena may open behind a talk window, which is skipped so the arena window takes
            // the next taps.
            if (Find("LargeTalkWindow") != null)
                Tap("LargeTalkWindow", "OnClickSkip");
            // The tournament's time and state come with the arena data.
            RunUntil(() => Find("TournamentButton") != null && LabelText("ArenaWindow/Contents/RewardInfoContain/Info").StartsWith("Rating"));
            Tap("TournamentButton", "OnClick");
            if (_isBracketAwaited)
                RunUntil(() => Find(Cell(7, "RoundTitle")) != null);
        }

        /// <summary>
        /// The tab numbers used here are 0 for Group 1, 1 for Group 2, 16 for Group A and 18 for
        /// the Final. The wait ends when the bracket's title names the chosen group.
        /// </summary>
        void SelectGroup(int _tab, string _title)
        {
            Assert.True(Launcher.Program.Tap("GroupItemList OnSelectEvent " + _tab));
            RunUntil(() => LabelText(Bracket + "GroupTitle") == _title);
        }

        static void SetMinutesPlayed(int _minutes)
        {
            // The entry week ended 700000 seconds ago, and the second argument is minus the
            // minutes played, in seconds. With ten-minute steps, 1 minute leaves EndRemainSeconds
            // at 600 - 60 = 540. 55 minutes gives -3300, the owner data's own value, and 65 gives
            // -3900, the value the round-of-16 test writes.
            ArenaTournamentManager.SetEntryWeekRemainSeconds(-700000, -_minutes * 60);
        }

        [Fact]
        public void TheBracketOfAChosenGroupPushesItsWinnersUpAndACheerIsSent()
        {
            OpenTournament();
            // Group, rating and rank come from the owner arena data.
            Assert.Equal("My group: 1", LabelText("ArenaTournamentWindow/PlayerInfo/Group"));
            Assert.Equal("Rating 1480", LabelText("ArenaTournamentWindow/PlayerInfo/Rating"));
            Assert.Equal("Rank 12", LabelText("ArenaTournamentWindow/PlayerInfo/Rank"));
            // One of two cheers is used, and the Issue mark shows while a cheer is left.
            Assert.Equal("1/2", LabelText("ArenaTournamentWindow/CheerStatusButton/Count"));
            Assert.NotNull(Find("ArenaTournamentWindow/CheerStatusButton/Issue"));
            Assert.Equal("12,500", LabelText("ArenaTournamentWindow/PrevCheerRewardInfo/Info/Gold"));
            // The previous step's cheer result shows the reward gold with thousands separators and
            // the counts of right cheers.
            Assert.Equal("3 right cheers, 41 players right", LabelText("ArenaTournamentWindow/PrevCheerRewardInfo/Info/Right"));

            // Group 1, the user's: round one's winners went up to the semifinals, and the
            // semifinals' to the group final, which is not played yet.
            Assert.Equal("Group 1", LabelText(Bracket + "GroupTitle"));
            Assert.Equal("You", LabelText(Cell(1, "Name1")));
            Assert.Equal("Win", LabelText(Cell(1, "Result1")));
            Assert.Equal("Lose", LabelText(Cell(1, "Result2")));
            // Out2 marks match 1's loser, who does not go up, and the winner has no Out mark.
            Assert.NotNull(Find(Cell(1, "Out2")));
            Assert.Null(Find(Cell(1, "Out1")));
            // Match 4 was won by walkover, and match 5 too, which sends the user on to the group
            // final in cell 7.
            Assert.Equal("Won by walkover", LabelText(Cell(4, "Result1")));
            Assert.Equal("You", LabelText(Cell(5, "Name1")));
            Assert.Equal("Won by walkover", LabelText(Cell(5, "Result1")));
            Assert.Equal("Gale", LabelText(Cell(6, "Name2")));
            Assert.Equal("You", LabelText(Cell(7, "Name1")));
            Assert.Equal("Edda", LabelText(Cell(7, "Name2")));
            // Cell 7 is not played yet, but it already shows both finalists with their ranks and
            // the round title.
            Assert.Equal("Rank 20", LabelText(Cell(7, "Rank2")));
            Assert.Equal("Group final", LabelText(Cell(7, "RoundTitle")));

            // Group 2 from the strip, where the user cheers Ivo; his details come with his card.
            SelectGroup(1, "Group 2");
            Assert.Equal("Ivo", LabelText(Cell(7, "Name1")));
            Assert.Equal("Mira", LabelText(Cell(7, "Name2")));
            // The Cheered mark is on Ivo's side, whom the user cheers, and not on Mira's.
            Assert.NotNull(Find(Cell(7, "Cheer1/Cheered")));
            Assert.Null(Find(Cell(7, "Cheer2/Cheered")));
            Find(Cell(7)).SendMessage("OnClickMatchInfo");
            // The detail data fills in after the window opens, so a non-empty access time means it
            // has arrived.
            RunUntil(() => LabelText(Player("Player1/AccessTime")) != "");
            Assert.Equal("Ivo", LabelText(Player("Player1/Name")));
            Assert.Equal("Rank 5", LabelText(Player("Player1/Rank")));
            Assert.Equal("9", LabelText(Player("Player1/CheerCount")));
            Assert.Equal("Gold", LabelText(Player("Player1/DuelTier")));
            Assert.Equal("1h 30 minutes ago", LabelText(Player("Player1/AccessTime")));
            Assert.Equal("Top 4", LabelText(Player("Player1/PrevRank")));
            Tap("MatchDetailCloseButton", "OnClick");

            // Back to group 1, still of this step, from what was kept; a cheer for Edda.
            SelectGroup(0, "Group 1");
            // Match 3's first place is Edda. Cheering her raises her count to 7, marks her side
            // and uses the second cheer.
            Tap(Cell(3, "Cheer1"), "OnClickCheer");
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal("You cheered for Edda.", LabelText("MessageBox/Text"));
            Assert.Equal("7", LabelText(Cell(3, "Cheer1/Count")));
            Assert.NotNull(Find(Cell(3, "Cheer1/Cheered")));
            // The group tab shows whom the user cheers in that group.
            Assert.Equal("Edda", LabelText("ArenaTournamentWindow/GroupPanel/GroupItemList/GroupTab(Clone)/CheerName"));
            Assert.Equal("2/2", LabelText("ArenaTournamentWindow/CheerStatusButton/Count"));
            Assert.Null(Find("ArenaTournamentWindow/CheerStatusButton/Issue"));
            // With both cheers used, the manager refuses more.
            Assert.False(ArenaTournamentManager.IsCheerPossible());

            // The cheer status window lists both cheers.
            Tap("CheerStatusButton", "OnClickCheerStatus");
            Assert.Equal("2/2", LabelText("ArenaTournamentCheerStatusWindow/Count"));
            // The window has one line per group, in group order.
            Assert.Equal("Group 1: Edda\nGroup 2: Ivo", LabelText("ArenaTournamentCheerStatusWindow/CheerList"));
        }

        [Fact]
        public void TheWaitRoomEnteredBeforeTheBracketNamesTheOpponentOnceTheBracketComes()
        {
            // A result-0 match reply is set, and the bracket is not awaited, so the wait room may
            // open before the entry list arrives.
            WriteApi("arenaTournamentMatch", "{\"result\":0}");
            OpenTournament(false);
            Tap("TournamentMatchButton", "OnClick");
            // The opponent's name is read only once both the bracket and the wait room exist,
            // since the name comes from the bracket.
            RunUntil(() => Find(Cell(7, "RoundTitle")) != null && Find("WaitRoom") != null);
            Assert.Equal("Edda", LabelText("ArenaTournamentWindow/WaitRoom/EnemyName"));
        }

        [Fact]
        public void TheUsersMatchGoesThroughTheWaitRoomAndAnotherPairsMatchIsWatchedInObserverMode()
        {
            // Result 6 is answered as a win by walkover after the wait room has opened.
            WriteApi("arenaTournamentMatch", "{\"result\":6}");
            OpenTournament();
            Tap("TournamentMatchButton", "OnClick");
            RunUntil(() => Find("WaitRoom") != null);
            Assert.Equal("Edda", LabelText("ArenaTournamentWindow/WaitRoom/EnemyName"));
            // EnemyEnter shows that the opponent is in the wait room.
            Assert.NotNull(Find("ArenaTournamentWindow/WaitRoom/EnemyEnter"));

            // The server answers the match with a walkover: one more win, and the bracket again.
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal("Won by walkover", LabelText("MessageBox/Text"));
            Assert.Null(Find("WaitRoom"));
            // The walkover adds one win, taking the owner data's 2 to 3.
            Assert.Equal(3, ArenaTournamentManager.ArenaTournamentInfo.WinCount);
            Tap("MessageBox", "OnClickOk");

            // Group 2's final is played now: it is watched.
            SelectGroup(1, "Group 2");
            Find(Cell(7)).SendMessage("OnClickMatchInfo");
            // Once the observer count reply arrives, the button reads 7 watchers out of at most
            // 20. Other counts and steps give other states, as the last test shows.
            RunUntil(() => LabelText(Player("ObserverButton/State")) == "Watch (7/20)");
            Tap("ObserverButton", "OnClickObserverEnter");
            RunUntil(() => Find("ObserverRoom") != null);
            Assert.Equal("Ivo", LabelText("ArenaTournamentWindow/ObserverRoom/Name1"));
            Assert.Equal("Mira", LabelText("ArenaTournamentWindow/ObserverRoom/Name2"));
            // Observer mode is set as soon as the room is entered, before the battle scene loads.
            Assert.True(ArenaObserverManager.IsObserverMode);
            // The previous usable characters stored for player 5 of group 2 are the ones the
            // watched battle later uses as its enemy deck.
            Assert.Equal(new[] { 1031, 1042 }, ArenaTournamentManager.GetGroupInfo(ArenaTournamentMatchRoundType.ATMRT_ROUND_GROUP, 2).GetPlayerInfo(5).GetPrevUsableCharList().ConvertAll(x => x._code));

            // Once scene 7 loads, the battle has started in the observer mode type, with Ivo on
            // the blue side and both decks taken from the watched match.
            RunUntil(() => Engine.LoadedScene == 7);
            Assert.Equal(BattleModeType.BATTLE_MODE_ARENA_TOURNAMENT_OBSERVER, BattlePlayManager.GetBattleModeType());
            Assert.True(BattlePlayManager.IsBattleStart());
            Assert.Equal(3, BattlePlayManager.GetBackgroundMapIndex());
            Assert.Equal("Ivo", ArenaObserverManager.BlueUserInfo.Name);
            Assert.Equal(new[] { 1011, 1021 }, BattlePlayManager.GetOwnerDeckList().ConvertAll(x => x._code));
            Assert.Equal(new[] { 1031, 1042 }, BattlePlayManager.GetEnemyDeckList().ConvertAll(x => x._code));
        }

        [Fact]
        public void ADefeatClosesTheWaitRoomLeavingTheWatchedRoomEndsObserverModeAndAPairedMatchStartsTheBattle()
        {
            // The paired-match reply is read first, because the same API is given a defeat reply
            // below and is only put back before the last tap.
            string _paired = File.ReadAllText(Path.Combine(_serverData, "arenaTournamentMatch.json"));
            WriteApi("arenaTournamentMatch", "{\"result\":8}");
            WriteApi("arenaTournamentMatchObserver", "{\"result\":0}");
            OpenTournament();
            Tap("TournamentMatchButton", "OnClick");
            RunUntil(() => Find("MessageBox") != null);
            // Result 8 is a loss by walkover: the wait room closes and the win count stays at 2.
            Assert.Equal("Lost by walkover", LabelText("MessageBox/Text"));
            Assert.Null(Find("WaitRoom"));
            Assert.Equal(2, ArenaTournamentManager.ArenaTournamentInfo.WinCount);
            Tap("MessageBox", "OnClickOk");

            SelectGroup(1, "Group 2");
            Find(Cell(7)).SendMessage("OnClickMatchInfo");
            RunUntil(() => LabelText(Player("ObserverButton/State")) == "Watch (7/20)");
            Tap("ObserverButton", "OnClickObserverEnter");
            RunUntil(() => Find("ObserverRoom") != null);
            // The exit removes the room at once, but observer mode ends only after the observer
            // reply is handled, so the test waits for the flag.
            Tap("ObserverExitButton", "OnClick");
            Assert.Null(Find("ObserverRoom"));
            RunUntil(() => !ArenaObserverManager.IsObserverMode);

            WriteApi("arenaTournamentMatch", _paired);
            Tap("TournamentMatchButton", "OnClick");
            RunUntil(() => Engine.LoadedScene == 7);
            Assert.Equal(BattleModeType.BATTLE_MODE_ARENA_TOURNAMENT, BattlePlayManager.GetBattleModeType());
            // In the paired match the owner side is the user's own inventory indices and the enemy
            // side the opponent's deck, on the same background map as the watched battle.
            Assert.Equal(new uint[] { 1001, 1002, 1003 }, BattlePlayManager.GetOwnerInvenIndexList());
            Assert.Equal(new[] { 1031, 1042 }, BattlePlayManager.GetEnemyDeckList().ConvertAll(x => x._code));
            Assert.Equal(3, BattlePlayManager.GetBackgroundMapIndex());
        }

        [Fact]
        public void TheAdvanceToTheRoundOfSixteenIsAnnouncedOnceAndItsGroupOpens()
        {
            string _owner = File.ReadAllText(Path.Combine(_serverData, "ownerArenaData.json"));
            // -3900 is 65 minutes in, past the group final. Together with a win count of 3 and the
            // upper round advance flag, this brings the round-of-16 notice when the window opens.
            WriteApi("ownerArenaData", _owner.Replace("\"tournament_end_remain_seconds\": -3300", "\"tournament_end_remain_seconds\": -3900")
                .Replace("\"tournament_win_count\": 2", "\"tournament_win_count\": 3").Replace("\"tournament_upper_round_advance\": 0", "\"tournament_upper_round_advance\": 1"));
            OpenTournament();
            Assert.Equal("Round of 16", LabelText("ArenaTournamentUpperRoundAdvanceWindow/Title"));
            // After the advance, the bracket opens on the user's new group, Group A.
            Assert.Equal("Group A", LabelText(Bracket + "GroupTitle"));
            Tap("AdvanceCloseButton", "OnClick");
            Assert.Null(Find("ArenaTournamentUpperRoundAdvanceWindow"));

            // The count label is cleared so the next wait can end only when the reopened window
            // writes it again. By then a second notice would already have opened.
            Find("ArenaTournamentWindow/CheerStatusButton/Count").GetComponent<UILabel>().text = "";
            Tap("TournamentCloseButton", "OnClick");
            Tap("TournamentButton", "OnClick");
            RunUntil(() => LabelText("ArenaTournamentWindow/CheerStatusButton/Count") == "1/2");
            // The notice shows only on the first opening.
            Assert.Null(Find("ArenaTournamentUpperRoundAdvanceWindow"));
        }

        [Fact]
        public void TheStepFollowsTheServersTimeThroughTheStepTable()
        {
            // The info is set directly, with no login or server, because the step is computed from
            // the seconds set below.
            ArenaTournamentManager.ArenaTournamentInfo = new ArenaTournamentInfo(true, 1, 1, 2, 1480, 12);
            ArenaTournamentInfo _info = ArenaTournamentManager.ArenaTournamentInfo;

            // 100 seconds before the entry week gives the free week, and 100 seconds into it the
            // entry week. No step has begun while the second value, 700, is still positive.
            ArenaTournamentManager.SetEntryWeekRemainSeconds(100, 700);
            Assert.Equal(ArenaTournamentOpenState.ATOS_FREE_WEEK, ArenaTournamentManager.GetOpenState());
            ArenaTournamentManager.SetEntryWeekRemainSeconds(-100, 700);
            Assert.Equal(ArenaTournamentOpenState.ATOS_ENTRY_WEEK, ArenaTournamentManager.GetOpenState());
            Assert.Equal(ArenaTournamentStep.NONE, _info.GetCurrentStep());

            // Ten minutes a step from the entry week's end.
            SetMinutesPlayed(1);
            Assert.Equal(ArenaTournamentStep.ATS_INIT_FRESH, _info.GetCurrentStep());
            Assert.Equal(ArenaTournamentOpenState.ATOS_OPEN_WEEK, ArenaTournamentManager.GetOpenState());
            Assert.Equal(540, _info.EndRemainSeconds);
            // Matches are not ready in the first step.
            Assert.False(ArenaTournamentManager.IsPossibleMatchReady());

            SetMinutesPlayed(55);
            // 55 minutes falls in the sixth step, the groups' final, where matches are ready and
            // cheering is allowed. At 45 minutes, the step before it, matches are not ready.
            Assert.Equal((ArenaTournamentStep)6, _info.GetCurrentStep());
            Assert.True(ArenaTournamentManager.IsPossibleMatchReady());
            Assert.True(ArenaTournamentManager.IsCheerPossible(true));
            SetMinutesPlayed(45);
            Assert.False(ArenaTournamentManager.IsPossibleMatchReady());

            SetMinutesPlayed(75);
            // At 75 minutes the round of 16 has been synced and cheering closes.
            Assert.Equal(ArenaTournamentStep.ATS_16SYNC_COMPLETE, _info.GetCurrentStep());
            Assert.False(ArenaTournamentManager.IsCheerPossible(true));

            SetMinutesPlayed(155);
            // At 155 minutes the season's entry is closed and the open state is back to the free
            // week.
            Assert.Equal(ArenaTournamentStep.ATS_SEASON_ENTRY_CLOSED, _info.GetCurrentStep());
            Assert.Equal(ArenaTournamentOpenState.ATOS_FREE_WEEK, ArenaTournamentManager.GetOpenState());

            // A non-participant with no entry info may cheer until the round of 16 is drawn.
            ArenaTournamentManager.ArenaTournamentInfo = null;
            // With no info, the open state still follows the seconds, and cheering is decided by
            // time alone.
            SetMinutesPlayed(55);
            Assert.Equal(ArenaTournamentOpenState.ATOS_OPEN_WEEK, ArenaTournamentManager.GetOpenState());
            Assert.True(ArenaTournamentManager.IsCheerPossible(true));
            SetMinutesPlayed(75);
            Assert.False(ArenaTournamentManager.IsCheerPossible(true));
        }

        [Fact]
        public void ALonePlayerGoesUpAndEmptyPlacesShowByesOrTheGroupThatWillFillThem()
        {
            // Only positions 1, 3 and 4 of group 1 are filled, so place 2, the user's first
            // opponent, is empty.
            WriteApi("arenaTournamentEntryInfoList", "{\"result\":0,\"entry_list\":["
                + "{\"group_index\":1,\"position\":1,\"owner_index\":100245,\"name\":\"You\",\"rank\":12,\"first_group_index\":1,\"receive_cheer_count\":0,\"win_count\":1,\"prev_win_count\":0,\"lose_count\":0,\"battle_result\":\"3*0*0*0*0*0*0\"},"
                + "{\"group_index\":1,\"position\":3,\"owner_index\":2003,\"name\":\"Tara\",\"rank\":30,\"first_group_index\":1,\"receive_cheer_count\":0,\"win_count\":0,\"prev_win_count\":0,\"lose_count\":1,\"battle_result\":\"2*0*0*0*0*0*0\"},"
                + "{\"group_index\":1,\"position\":4,\"owner_index\":2004,\"name\":\"Uma\",\"rank\":31,\"first_group_index\":1,\"receive_cheer_count\":0,\"win_count\":1,\"prev_win_count\":0,\"lose_count\":0,\"battle_result\":\"1*0*0*0*0*0*0\"}]}");
            OpenTournament();

            // With no opponent, the user's first match is a walkover and place 2 shows a bye.
            Assert.Equal("Won by walkover", LabelText(Cell(1, "Result1")));
            Assert.NotNull(Find(Cell(1, "Bye2")));
            Assert.Equal("You", LabelText(Cell(5, "Name1")));
            Assert.Equal("Uma", LabelText(Cell(5, "Name2")));
            // Neither player in match 5 has lost yet, so neither shows an Out mark.
            Assert.Null(Find(Cell(5, "Out1")));
            Assert.Null(Find(Cell(5, "Out2")));
            Assert.Equal("Rank 31", LabelText(Cell(5, "Rank2")));
            // Two rounds are over: the places they would have filled are byes.
            Assert.NotNull(Find(Cell(3, "Bye1")));
            Assert.NotNull(Find(Cell(6, "Bye1")));
            Assert.NotNull(Find(Cell(7, "Bye2")));
            Assert.Null(Find(Cell(7, "Name1")));

            // The round of 16 is not drawn yet: its places name the groups that fill them.
            WriteApi("arenaTournamentEntryInfoList", "{\"result\":0,\"entry_list\":[]}");
            SelectGroup(16, "Group A");
            RunUntil(() => Find(Cell(1, "EmptyState1")) != null);
            Assert.Equal("Winner of Group A", LabelText(Cell(1, "EmptyState1")));
            Assert.Equal("Winner of Group B", LabelText(Cell(1, "EmptyState2")));
            Assert.Null(Find(Cell(1, "Bye1")));
            Assert.Equal("Round of 16", LabelText(Cell(1, "RoundTitle")));
            // Drawn again before the tournament info is loaded, no round has started either.
            ArenaTournamentInfo _info = ArenaTournamentManager.ArenaTournamentInfo;
            // The info is cleared to show that SetEmpty and UpdateData still write the group
            // placeholder with no tournament info. It is put back afterwards so later steps see
            // it.
            ArenaTournamentManager.ArenaTournamentInfo = null;
            Find(Cell(1)).SendMessage("SetEmpty");
            Find(Cell(1)).SendMessage("UpdateData");
            Assert.Equal("Winner of Group A", LabelText(Cell(1, "EmptyState1")));
            ArenaTournamentManager.ArenaTournamentInfo = _info;

            SelectGroup(18, "Final");
            // The Final tab has no cells. It uses a single FinalMatch object with its own round
            // title.
            RunUntil(() => Find(Cell(1)) == null);
            Assert.Equal("Final", LabelText(Bracket + "FinalMatch/RoundTitle"));
        }

        [Fact]
        public void CheeringTheSamePlayerAgainIsRefusedAndCheeringClosesWithTheRoundOfSixteen()
        {
            OpenTournament();
            SelectGroup(1, "Group 2");
            // The user already cheers for this Group 2 player, so the cheer is refused with a
            // message and the count stays at 9.
            Tap(Cell(1, "Cheer1"), "OnClickCheer");
            Assert.Equal("You already cheer for this player.", LabelText("MessageBox/Text"));
            Assert.Equal("9", LabelText(Cell(1, "Cheer1/Count")));
            Tap("MessageBox", "OnClickOk");

            // At 75 minutes cheering is closed: the tap brings no message within 20 frames and the
            // count stays at 0.
            SetMinutesPlayed(75);
            Tap(Cell(1, "Cheer2"), "OnClickCheer");
            for (int i = 0; i < 20; ++i)
                Engine.Frame();
            Assert.Null(Find("MessageBox"));
            Assert.Equal("0", LabelText(Cell(1, "Cheer2/Count")));
            // The Group 2 cheer recorded before is unchanged and still targets owner 2101.
            Assert.Equal(2101u, ArenaTournamentManager.GetCheerInfo(2).TargetOwnerIndex);
        }

        [Fact]
        public void RefreshReloadsTheBracketAndWaitsForItsCooldown()
        {
            OpenTournament();
            // While no cooldown runs, the button shows its label.
            Assert.Equal("Refresh", LabelText("ArenaTournamentWindow/RefreshButton/Text"));
            string _entries = File.ReadAllText(Path.Combine(_serverData, "arenaTournamentEntryInfoList.json"));
            // The next entry list reply differs from the kept one in a single name, so a reload
            // can be told from kept data.
            WriteApi("arenaTournamentEntryInfoList", _entries.Replace("Brann", "Bram"));

            // Choosing a group again shows what was kept for this step; refresh asks again.
            SelectGroup(1, "Group 2");
            SelectGroup(0, "Group 1");
            // Reselecting the group shows the kept bracket, still with the old name.
            Assert.Equal("Brann", LabelText(Cell(1, "Name2")));
            Tap("RefreshButton", "OnClickMatchInfoRefresh");
            RunUntil(() => LabelText(Cell(1, "Name2")) == "Bram");
            // A refresh starts a 10-second cooldown shown on the button. It is already counting
            // down, so it lies between 9 and 10.
            Assert.Equal("10s", LabelText("ArenaTournamentWindow/RefreshButton/Text"));
            Assert.InRange(ArenaTournamentManager.MatchInfoRefreshCoolTime, 9, 10);

            // Zeroing the cooldown makes the button show its label again on a later frame.
            ArenaTournamentManager.MatchInfoRefreshCoolTime = 0;
            RunUntil(() => LabelText("ArenaTournamentWindow/RefreshButton/Text") == "Refresh");
        }

        [Fact]
        public void TheObserverButtonFollowsTheStepAgainstTheMatchsRound()
        {
            OpenTournament();
            SelectGroup(1, "Group 2");
            Find(Cell(7)).SendMessage("OnClickMatchInfo");
            // The detail window is kept so RefreshDetailInfo can be sent to it after each change
            // of count or time.
            GameObject _detail = Find("ArenaTournamentMatchDetailInfoWindow");
            RunUntil(() => LabelText(Player("ObserverButton/State")) == "Watch (7/20)");

            // At 20 watchers, the limit shown in "7/20", the button reads Full.
            WriteApi("arenaTournamentMatchWaitRoomObserverCount", "{\"result\":0,\"observer_count\":20}");
            _detail.SendMessage("RefreshDetailInfo");
            RunUntil(() => LabelText(Player("ObserverButton/State")) == "Full");

            // The step before the match counts down to it; after it, the result is awaited, then
            // the match is over; earlier, its players are awaited.
            SetMinutesPlayed(45);
            _detail.SendMessage("RefreshDetailInfo");
            // The match's step begins at 50 minutes, so at 45 minutes it opens in 5m0s. 65 minutes
            // is after that step and 85 later still, while at 25 minutes the match's players are
            // not yet known.
            Assert.Equal("Opens in 5m0s", LabelText(Player("ObserverButton/State")));
            SetMinutesPlayed(65);
            _detail.SendMessage("RefreshDetailInfo");
            Assert.Equal("Waiting for the result", LabelText(Player("ObserverButton/State")));
            SetMinutesPlayed(85);
            _detail.SendMessage("RefreshDetailInfo");
            Assert.Equal("Match over", LabelText(Player("ObserverButton/State")));
            SetMinutesPlayed(25);
            _detail.SendMessage("RefreshDetailInfo");
            Assert.Equal("Waiting for the players", LabelText(Player("ObserverButton/State")));

            // Watching before the battle is ready is refused with the ready time.
            WriteApi("arenaTournamentMatchWaitRoomObserverEnter", "{\"result\":4}");
            Tap("ObserverButton", "OnClickObserverEnter");
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal("Watching opens 1m30s before the battle.", LabelText("MessageBox/Text"));
            Tap("MessageBox", "OnClickOk");

            // A played match with a loser cannot be watched.
            Tap("MatchDetailCloseButton", "OnClick");
            // Group 2's match 1 was played and has a loser, so its button reads Match over even at
            // 25 minutes.
            Find(Cell(1)).SendMessage("OnClickMatchInfo");
            Assert.Equal("Match over", LabelText(Player("ObserverButton/State")));
        }
    }
}
