/*
 * Plays the arena battle's placing steps and the battle history's replay through the full scenes,
 * then tests ArenaBattleManager's turn rules on a bare manager with no scene. The constructor
 * resets the static inventory, arena and battle-mode state and writes the arena's server replies,
 * so every test starts with the same three characters. Dispose clears the battle mode again. Scene
 * tests enter through EnterArena and drive the game with lines of the form "object method
 * [argument]" handed to the launcher, and each line must report success. The per-frame callbacks
 * given to RunUntil act as the user during the placing turns and record what the guide and both
 * teams show.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The arena battle's placing turns (job 9) and the battle history's replay (job 10). The user's
    /// arena characters are inventory indexes 3, 7 and 12 (Ardin, Fenrir, Aria); the mode places in
    /// six steps of 1, 2, 2, 2, 2 and 1 units, red first. The history replies are the shipped ones.
    /// </summary>
    public class ArenaBattleTests : LobbyLoginTest
    {
        const string Guide = "BattleUI/ArenaBattleGuideContain/";
        const string Controller = "ArenaBattleHistoryController/";

        /// <summary>
        /// Static managers keep their data between tests. So before each test the inventory is
        /// rebuilt with inventory indexes 3, 7 and 12, and the arena owner data and battle mode are
        /// cleared.
        /// </summary>
        public ArenaBattleTests()
        {
            CharInvenManager.ReGameInit();
            CharInvenManager.InsertInven(new CharInvenBasic(3, 10011, 5, 0, 0, 0, 0, 30, 0, 0, 0, 0, 0), false);
            CharInvenManager.InsertInven(new CharInvenBasic(7, 1063, 9, 0, 0, 0, 0, 50, 0, 0, 0, 0, 0), false);
            CharInvenManager.InsertInven(new CharInvenBasic(12, 1011, 9, 0, 0, 0, 0, 50, 0, 0, 0, 0, 0), false);
            ArenaManager.SetOwnerArenaData(0, 0, 0, 0, 0, false);
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_NONE, false);
            UserDataManager.UserData.SetMaxCharInventory(50);
            WriteApi("arenaPhaseInfo", "{\"result\":0,\"phase\":2,\"phase_open\":1,\"today_arena_state\":1,\"new_phase_ranking\":0}");
            WriteApi("ownerArenaData", "{\"result\":0,\"arena_rating\":1400,\"arena_top_rating\":1400,\"arena_rank\":42,\"win_count\":7,\"lose_count\":3,\"arena_sword\":5,\"new_season\":0,\"tournament_reward\":0}");
            // The usable list as a star-terminated string, matching the three inventory entries
            // inserted above.
            WriteApi("arenaUsableCharSelect", "{\"result\":0,\"char_inven_index_list\":\"3*7*12*\"}");
            // Creates a SoundManager object whose BGM source is an AudioSource on the same object,
            // before any scene loads.
            GameObject _sound = new GameObject("SoundManager");
            _sound.AddComponent<SoundManager>()._audioSourceBGM = _sound.AddComponent<AudioSource>();
        }

        /// <summary>
        /// Clears the battle mode with the second argument true, the form ArenaTests uses to drop a
        /// battle an earlier test started. This keeps the static mode from reaching the next test.
        /// </summary>
        public override void Dispose()
        {
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_NONE, true);
            base.Dispose();
        }

        /// <summary>
        /// Hands one line to the launcher's tap handler and fails when it returns false, with the
        /// line itself as the message, so a wrong name shows in the failure.
        /// </summary>
        static void Tap(string _line)
        {
            Assert.True(Launcher.Program.Tap(_line), _line);
        }

        /// <summary>The lobby, and the arena entered with its story skipped.</summary>
        void EnterArena()
        {
            // The server starts before the lobby loads so the replies written in the constructor
            // can be fetched. The wait ends once the usable characters' label has text.
            StartServer();
            Engine.LoadScene((int)ESceneIndex.GAME_LOBBY);
            Engine.Frame();
            Tap("ArenaButton OnClick");
            Tap("LargeTalkWindow OnClickSkip");
            RunUntil(() => LabelText("ArenaWindow/Contents/UsableCharContain/CharList").Length > 0);
        }

        static string Names(string _team)
        {
            // Joins the Name labels of the team's children in child order, so the string shows the
            // order of placement.
            Transform _parent = Find("Battle/" + _team).transform;
            return string.Join(" ", Enumerable.Range(0, _parent.childCount).Select(i => _parent.GetChild(i).Find("Name").GetComponent<UILabel>().text));
        }

        [Fact]
        public void AnAiBattlePlacesTurnByTurnWithTheGuideAndPickOrderFollowingAndShowsASentEmoticon()
        {
            EnterArena();
            Tap("AiBattleButton OnClick");
            Transform _grid = Find("ArenaModeAiModal/Grid").transform;
            // Row 1 of the AI list is the opponent chosen. It is waited for until it becomes
            // active.
            RunUntil(() => _grid.GetChild(1).gameObject.activeSelf);
            _grid.GetChild(1).Find("BattleButton").gameObject.SendMessage("OnClick");
            // Both scene 7 and its Battle object are waited for before the teams are read.
            RunUntil(() => Engine.LoadedScene == 7 && Find("Battle") != null);
            // The user's colour is read from the battle, so the asserts below hold whichever side
            // the user got.
            bool _isOwnerBlue = BattlePlayManager.GetOwnerTeam() == TeamType.TEAM_BLUE;
            string _owner = _isOwnerBlue ? "BlueTeam" : "RedTeam";
            string _enemy = _isOwnerBlue ? "RedTeam" : "BlueTeam";
            // Three enemy units, matching the three the user places.
            Assert.Equal(3, BattlePlayManager.GetEnemyDeckList().Count);

            // The emoticon picked shows over the user's team, and the picker closes.
            Tap("EmoticonButton OnClick");
            Tap("ArenaBattleEmoticonGridItem(Clone) OnClickEmoticonSend");
            // Which emoticon slot shows the picked emoticon follows the user's colour.
            Assert.Equal("Hello!", LabelText("BattleUI/ArenaBattleEmoticonContain/" + (_isOwnerBlue ? "Blue" : "Red") + "Emoticon/emoticon_hello"));
            Assert.Null(Find("BattleUI/ArenaBattleEmoticonContain/EmoticonSelectWindow"));

            // The user places on each of the user's turns what the guide asks for and ends the turn;
            // the opponent places in its own. The teams' placements are noted in order.
            string _order = string.Empty;
            List<string> _guideTexts = new List<string>();
            bool _isEnemyProgressShown = false;
            int _blue = 0, _red = 0, _next = 1;
            // Runs every frame until the battle state. New children of each team are added to
            // _order as B or R. The opponent's progress text is noted when it shows. On the user's
            // turn, the guide's next placement is tapped, or, once the guide is gone and the end
            // button shows, the turn is ended.
            RunUntil(() => ArenaBattleManager.instance.GetState() == ArenaRoomState.ARS_BATTLE, () =>
            {
                for (; _blue < Find("Battle/BlueTeam").transform.childCount; ++_blue)
                    _order += "B";
                for (; _red < Find("Battle/RedTeam").transform.childCount; ++_red)
                    _order += "R";
                _isEnemyProgressShown |= Find(Guide + "EnemyTurnProgress") != null && LabelText(Guide + "EnemyTurnProgress") == "The opponent is placing units.";
                if (Find(Guide + "ProgressGuide") != null)
                {
                    // While units are still left in the step, the end button is hidden, so the
                    // guide and the button never show together.
                    Assert.Null(Find(Guide + "TurnEndButton"));
                    _guideTexts.Add(LabelText(Guide + "ProgressGuide"));
                    // Places by number 1, 2, 3 in turn through the guide's Place method.
                    Tap("ProgressGuide Place " + _next++);
                }
                else if (Find(Guide + "TurnEndButton") != null)
                    Tap("TurnEndButton OnClick");
            });
            // Red places first, then the steps alternate; the last steps find no units left.
            Assert.Equal("RBBRRB", _order);
            // As blue, the user places two units in step 2, with the guide counting 2 then 1, and
            // the last unit in step 4, giving 2, 1, 1. As red, the user places one unit in step 1
            // and two in step 3, giving 1, 2, 1.
            Assert.Equal(_isOwnerBlue ? new[] { "Units left to place: 2", "Units left to place: 1", "Units left to place: 1" }
                : new[] { "Units left to place: 1", "Units left to place: 2", "Units left to place: 1" }, _guideTexts);
            Assert.True(_isEnemyProgressShown);
            // The guide clears as the battle starts.
            Assert.Null(Find(Guide + "EnemyTurnProgress"));
            Assert.Null(Find(Guide + "TurnEndButton"));
            // The user's team lists the inventory characters in the order they were placed.
            Assert.Equal("Ardin Fenrir Aria", Names(_owner));
            Assert.Equal(3, Find("Battle/" + _enemy).transform.childCount);

            // The pick order's slots: blue and red alternate in the row; each side's picks are
            // numbered, the places it left empty are disabled.
            Transform _slots = Find("BattleUI/ArenaBattleSequenceContain").transform;
            // The row alternates blue at even children and red at odd ones, five slots per side.
            // Three picks each leave the last two slots showing the disabled sprite, so both rows
            // match.
            string[] _ownerSlots = Enumerable.Range(0, 5).Select(i => SlotText(_slots.GetChild(2 * i + (_isOwnerBlue ? 0 : 1)))).ToArray();
            string[] _enemySlots = Enumerable.Range(0, 5).Select(i => SlotText(_slots.GetChild(2 * i + (_isOwnerBlue ? 1 : 0)))).ToArray();
            Assert.Equal(new[] { "1", "2", "3", "ArenaGUI*sequence_disable", "ArenaGUI*sequence_disable" }, _ownerSlots);
            Assert.Equal(_ownerSlots, _enemySlots);

            Tap("Battle Win");
            RunUntil(() => Find("ResultWindow/LobbyButton") != null);
            Assert.Equal("Victory", LabelText("ResultWindow/Result"));
        }

        /// <summary>
        /// A slot reads as its number while that label is active. Otherwise it reads as its
        /// background sprite's name, which is what marks an empty place.
        /// </summary>
        static string SlotText(Transform _slot)
        {
            Transform _number = _slot.Find("Number");
            return _number != null && _number.gameObject.activeSelf ? _number.GetComponent<UILabel>().text : _slot.Find("Background").GetComponent<UISprite>().spriteName;
        }
    

        [Fact]
        public void ARecordedMatchIsReplayedPickByPickInManualThenAutoStepsAndTheChoiceIsKept()
        {
            // The stored control type starts the replay in manual steps. The end of the test
            // checks that it was rewritten to auto.
            PlayerPrefs.SetInt("_abhct_", (int)ArenaBattleHistoryControllType.ABHCT_MANUAL);
            EnterArena();

            // A tournament record shows the ranks; an arena record the ratings and the usable
            // characters of both sides. The title's tab is the user's side: defence as red.
            UserDataManager.UserData.SetID("Guest100245");
            // Open 2 is a tournament record, which shows ranks and no ratings. Open 1 is an arena
            // record, which shows ratings.
            Tap("ArenaHistoryButton Open 2");
            RunUntil(() => Find("ArenaBattleHistoryDetailWindow") != null);
            // The user's id is set to the name in the records, so the tab reads from the user's
            // side: Defence for red here, Attack for blue below.
            Assert.Equal("Defence: Edda won", LabelText("ArenaBattleHistoryDetailWindow/Title"));
            Assert.Equal("Rank 3", LabelText("ArenaBattleHistoryDetailWindow/RedRank"));
            Assert.Null(Find("ArenaBattleHistoryDetailWindow/RedRatingSort"));
            Tap("HistoryCloseButton OnClick");
            Tap("ArenaHistoryButton Open 1");
            RunUntil(() => Find("ArenaBattleHistoryDetailWindow") != null);
            Assert.Equal("Attack: Guest100245 won", LabelText("ArenaBattleHistoryDetailWindow/Title"));
            Assert.Equal("Rating 1500", LabelText("ArenaBattleHistoryDetailWindow/RedRatingSort/RedRating"));
            Assert.Null(Find("ArenaBattleHistoryDetailWindow/RedRank"));
            Transform _blueIcons = Find("ArenaBattleHistoryDetailWindow/BlueUsableChar").transform;
            // The fourth icon has no name, since the record's blue side lists three usable
            // characters.
            Assert.Equal(new[] { "Ardin Lv 20", "Fenrir Lv 18", "Aria Lv 19", "" }, Enumerable.Range(0, 4).Select(i => _blueIcons.GetChild(i).Find("Name").GetComponent<UILabel>().text));
            Assert.Equal("Show History", LabelText("ArenaBattleHistoryDetailWindow/ShowHistoryButton/Text"));

            Tap("ShowHistoryButton OnClick");
            RunUntil(() => Engine.LoadedScene == 7 && Find("ArenaHistoryMatchEffect(Clone)") != null);
            Assert.Equal(BattleModeType.BATTLE_MODE_ARENA_HISTORY, BattlePlayManager.GetBattleModeType());
            // Manual: each turn's picks play, then the next icon waits for a tap.
            RunUntil(() => Find(Controller + "ManualButton/NextIcon") != null);
            // The match effect shows first and is gone by the time the manual controls wait for a
            // tap.
            Assert.Null(Find("ArenaHistoryMatchEffect(Clone)"));
            Assert.Equal("Next", LabelText(Controller + "ManualButton/Text"));
            // After the first turn only red's single pick is placed; blue has none yet.
            Assert.Equal("Bastian", Names("RedTeam"));
            Assert.Equal("", Names("BlueTeam"));
            // Tapping Next removes the icon at once. Blue's two picks of the next turn then play
            // before the icon comes back.
            Tap("NextIcon OnClick");
            Assert.Null(Find(Controller + "ManualButton/NextIcon"));
            RunUntil(() => Find(Controller + "ManualButton/NextIcon") != null);
            Assert.Equal("Ardin Fenrir", Names("BlueTeam"));
            Assert.Equal("Bastian", Names("RedTeam"));

            // Auto: the remaining turns play by themselves, then the battle starts.
            Tap("AutoButton OnClick");
            // The button's label becomes Manual, the way back. The remaining picks play without
            // taps, the controller goes away as the battle starts, and the choice is saved under
            // the same PlayerPrefs key.
            Assert.Equal("Manual", LabelText(Controller + "ManualButton/Text"));
            RunUntil(() => Find("ArenaBattleHistoryController") == null);
            Assert.Equal("Ardin Fenrir Aria", Names("BlueTeam"));
            Assert.Equal("Bastian Celine Dorian", Names("RedTeam"));
            Assert.Equal((int)ArenaBattleHistoryControllType.ABHCT_AUTO, PlayerPrefs.GetInt("_abhct_"));
            Tap("Battle Win");
            RunUntil(() => Find("ResultWindow/LobbyButton") != null);
        }

        [Fact]
        public void AFailedRecordRequestAnOlderRulesVersionOrDeletedPicksShowTheirBoxAndLoadNothing()
        {
            // Three failing replies are tried in turn on the same open detail window: a non-zero
            // result, a refused battle balance version, and deck_delete set. Each shows its own
            // box.
            string[] _replies =
            {
                "{\"result\":4}",
                "{\"result\":0,\"deck_delete\":0,\"rand_seed\":1,\"battle_balance_version\":2,\"blue_battle_deck\":\"\",\"red_battle_deck\":\"\"}",
                "{\"result\":0,\"deck_delete\":1,\"rand_seed\":1,\"battle_balance_version\":3,\"blue_battle_deck\":\"\",\"red_battle_deck\":\"\"}",
            };
            string[] _boxes = { "The battle record could not be loaded.", "This record was played under older battle rules and can't be replayed.", "The decks of this record were deleted." };
            EnterArena();
            Tap("ArenaHistoryButton Open 1");
            RunUntil(() => Find("ArenaBattleHistoryDetailWindow") != null);
            for (int i = 0; i < _replies.Length; ++i)
            {
                // Each reply replaces the previous one before the next tap, so every tap fetches
                // the reply for its own case.
                WriteApi("arenaBattleHistoryData", _replies[i]);
                Tap("ShowHistoryButton OnClick");
                RunUntil(() => Find("MessageBox") != null);
                Assert.Equal(_boxes[i], LabelText("MessageBox/Text"));
                Tap("MessageBox OnClickOk");
            }
            // After all three boxes the game is still in the lobby, and no history replay mode was
            // set.
            Engine.Frame();
            Assert.Equal((int)ESceneIndex.GAME_LOBBY, Engine.LoadedScene);
            Assert.False(BattlePlayManager.IsArenaHistory());
        }

        /// <summary>A manager whose battle is a bare object, the user on blue.</summary>
        static ArenaBattleManager Manager()
        {
            // Match data with the user on blue, then the AI arena mode and its play data, with no
            // scene loaded.
            ArenaManager.SetArenaMatchData(0, TeamType.TEAM_BLUE, 0, 0, "", 0, 0, 0, 0, "", 0, 0);
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_AI_ARENA, true);
            BattlePlayManager.SetPlayDataByArena();
            ArenaBattleManager _manager = new GameObject("ArenaBattleManager").AddComponent<ArenaBattleManager>();
            // A bare Battle object and an empty turn UI list are all the manager is given for the
            // turn logic tested below.
            _manager._objectBattle = new GameObject("Battle");
            _manager._objectTurnUIList = new GameObject[0];
            return _manager;
        }

        [Fact]
        public void TheTeamInTurnPlacesItsStepsUnitsBeforeItsTurnEndsAndASideWithNoneLeftIsPassedOver()
        {
            ArenaBattleManager _manager = Manager();
            // StartArenaBattle(2, 5) begins at step 1 with red in turn and one unit to place.
            _manager.StartArenaBattle(2, 5);
            Assert.Equal(ArenaRoomState.ARS_STEP1, _manager.GetState());
            Assert.Equal(TeamType.TEAM_RED, _manager.GetCurrentTeamType());
            Assert.Equal(1, _manager.GetStateTurnMaxCharCount());
            // A unit from the team not in turn is refused, and a turn can't end before its step's
            // count is placed. Red's second unit in a one-unit step is refused as well.
            Assert.False(_manager.OnCharDeckIn(TeamType.TEAM_BLUE));
            Assert.False(_manager.EndTurn(TeamType.TEAM_RED));
            Assert.True(_manager.OnCharDeckIn(TeamType.TEAM_RED));
            Assert.False(_manager.OnCharDeckIn(TeamType.TEAM_RED));
            // The user's button ends only the user's turn.
            _manager.OnArenaTurnClick();
            // The user is blue, so the button leaves red's turn in step 1. EndTurn called with the
            // team in turn does end it.
            Assert.Equal(ArenaRoomState.ARS_STEP1, _manager.GetState());
            Assert.True(_manager.EndTurn(TeamType.TEAM_RED));

            Assert.Equal(TeamType.TEAM_BLUE, _manager.GetCurrentTeamType());
            // Step 2 is blue's, with two units to place.
            Assert.Equal(2, _manager.GetStateTurnMaxCharCount());
            _manager.OnArenaTurnClick();
            Assert.Equal(ArenaRoomState.ARS_STEP2, _manager.GetState());
            _manager.OnCharDeckIn(TeamType.TEAM_BLUE);
            // The owner's new-placement count is 1 after blue's first unit in this turn, and it is
            // back to 0 once the turn passes to step 3.
            Assert.Equal(1, _manager.GetBattleCharNewBatchCountByOwner());
            _manager.OnCharDeckIn(TeamType.TEAM_BLUE);
            _manager.OnArenaTurnClick();
            Assert.Equal(ArenaRoomState.ARS_STEP3, _manager.GetState());
            Assert.Equal(0, _manager.GetBattleCharNewBatchCountByOwner());

            // Blue has placed both its units: its fourth and sixth steps are passed over.
            _manager.OnCharDeckIn(TeamType.TEAM_RED);
            // Red places two units in step 3.
            _manager.OnCharDeckIn(TeamType.TEAM_RED);
            _manager.EndTurn(TeamType.TEAM_RED);
            // Ending step 3 skips blue's step 4 and goes straight to red's step 5, again with two
            // units.
            Assert.Equal(ArenaRoomState.ARS_STEP5, _manager.GetState());
            Assert.Equal(2, _manager.GetStateTurnMaxCharCount());
            _manager.OnCharDeckIn(TeamType.TEAM_RED);
            _manager.OnCharDeckIn(TeamType.TEAM_RED);
            _manager.EndTurn(TeamType.TEAM_RED);
            // Ending step 5 skips step 6 as well and starts the battle.
            Assert.Equal(ArenaRoomState.ARS_BATTLE, _manager.GetState());
        }
    }
}
