/*
 * Each test rebuilds the user. The constructor sets chapter level 0 with an empty campaign list,
 * level 4 with 280 experience, two owned characters and canned campaign data and clear replies,
 * then starts the server and adds a sound manager; Dispose clears the battle mode. StartStage
 * drives the lobby's campaign window through the stage talk and the ready screen's start into
 * battle. LoadStageBattle instead loads scene 7 for the same stage directly. Tests type "Battle
 * Win" or "Battle Lose" to end a battle, then follow the result steps: script talk, star effect,
 * level-up window, rewards, new chapter box and lobby button. Other tests send messages straight
 * to character objects to check buffs, bones, clips, voices and sprites.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The battle scene (jobs 13 and 22): a campaign stage started from the lobby sets up both
    /// teams, a typed result ends it, and the result steps run to the lobby. The user is level 4
    /// with 280 of 300 experience and owns characters 10011 and 1063; stage 2-1 (index 4) draws
    /// Fenrir, Celine and Gwen (in the seed's order) from pool 104.
    /// </summary>
    public class BattleTests : GameTest
    {
        /// <summary>
        /// Path prefix of the campaign mode GUI inside the lobby's campaign window, joined with
        /// child names in StartStage.
        /// </summary>
        const string Gui = "CampaignWindow/Contents/CampaignModeGUI/";

        public BattleTests()
        {
            UserCampaignManager.SetSelectChapterLevel(0, StageLevelValue.SLV_LEVEL0);
            // The local campaign list starts empty. The userCampaignData reply then reports stage
            // 4 as reached, with 3, 2 and 1 stars on the stages before it.
            UserCampaignManager.SetCampaignData(new JSONObject("{\"campaign_list\":[]}"));
            UserDataManager.UserData.SetLevel((short)4);
            // 280 experience plus the clear's 34 makes 314, past the 300 needed, so a won stage
            // levels the user from 4 to 5.
            UserDataManager.UserData.SetExp(280);
            CharInvenManager.ReGameInit();
            ItemInvenManager.ReGameInit();
            CharInvenManager.InsertInven(new CharInvenBasic(1001, 10011, 5, 0, 0, 0, 0, 30, 0, 0, 0, 0, 0), false);
            CharInvenManager.InsertInven(new CharInvenBasic(1002, 1063, 9, 0, 0, 0, 0, 50, 0, 0, 0, 0, 0), false);
            WriteApi("userCampaignData", "{\"result\":0,\"campaign_list\":[{\"season\":0,\"level\":0,\"stage_number\":4,\"star_list\":\"3*2*1*\",\"new_chapter\":0}]}");
            // The clear reply moves the stage number to 5, gives the cleared stage 3 stars and
            // opens chapter 3. Its seven rewards map in order to the seven result rows checked in
            // the won-stage test.
            WriteApi("userCampaignStageClear", "{\"result\":0,\"campaign_list\":[{\"season\":0,\"level\":0,\"stage_number\":5,\"star_list\":\"3*2*1*3*\",\"new_chapter\":3}],"
                + "\"clear_gold\":400,\"clear_exp\":34,\"clear_char_exp\":20,\"reward_list\":[{\"index\":0,\"type\":8,\"code\":0,\"count\":10},"
                + "{\"index\":2001,\"type\":6,\"code\":501,\"count\":2},{\"index\":0,\"type\":5,\"code\":502,\"count\":1},{\"index\":5101,\"type\":1,\"code\":1011,\"count\":1},"
                + "{\"index\":0,\"type\":19,\"code\":40011,\"count\":1},{\"index\":3101,\"type\":2,\"code\":30011,\"count\":1},{\"index\":0,\"type\":4,\"code\":101101,\"count\":1}]}");
            StartServer();
            // The sound manager that the patch scene leaves, which the result steps stop.
            GameObject _sound = new GameObject("SoundManager");
            _sound.AddComponent<SoundManager>()._audioSourceBGM = _sound.AddComponent<AudioSource>();
        }

        public override void Dispose()
        {
            // The battle played here leaves no started battle to the next test.
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_NONE, true);
            base.Dispose();
        }

        static void Tap(string _line)
        {
            Assert.True(Launcher.Program.Tap(_line), _line);
        }

        /// <summary>From the lobby's campaign window, the next stage (2-1) through its talk into scene 7.</summary>
        void StartStage()
        {
            // The lobby is loaded directly, and one frame is run so its buttons exist before the
            // campaign tap.
            Engine.LoadScene((int)ESceneIndex.GAME_LOBBY);
            Engine.Frame();
            Tap("CampaignButton OnClick");
            RunUntil(() => Find(Gui + "QuickStartButton") != null);
            Tap("Stage1 OnClickStage");
            // The stage may open a talk window or go straight to scene 7, so either is waited for.
            // Any talk is then clicked through until its window closes.
            RunUntil(() => Find("LargeTalkWindow") != null || Engine.LoadedScene == 7);
            while (Find("LargeTalkWindow") != null)
                Tap("LargeTalkWindow OnClickNext");
            StartFromReadyScreen();
            // Setup is complete once the third red character exists; one more frame runs before
            // the test reads the scene.
            RunUntil(() => Find("Battle/RedTeam/RedTeamChar3") != null);
            Engine.Frame();
        }

        /// <summary>The battle ready screen's start, with the deck it offers.</summary>
        void StartFromReadyScreen()
        {
            // Starts with whatever deck the ready screen offers, once scene 7 and its start button
            // exist.
            RunUntil(() => Engine.LoadedScene == 7 && Find("StartButton") != null);
            Tap("StartButton OnClick");
        }

        static Animation Bone(string _char)
        {
            // A character's playing animation sits on the first child of its Bone object, not on
            // the Anim object.
            return Find("Battle/" + _char + "/Bone").transform.GetChild(0).GetComponent<Animation>();
        }

        [Fact]
        public void AWonCampaignStageShowsItsCharactersThenTheTalkStarsLevelUpRewardsAndTheLobby()
        {
            StartStage();

            Assert.Equal("Ardin", LabelText("Battle/BlueTeam/BlueTeamChar1/Name"));
            Assert.Equal(new[] { "Fenrir", "Celine", "Gwen" }, new[] { 1, 2, 3 }.Select(i => LabelText("Battle/RedTeam/RedTeamChar" + i + "/Name")));
            // The idle clips are checked only after the bone starts playing. Blue plays anim_idle
            // and red plays anim_idle_red, and the red Anim component also holds the dodge clip.
            RunUntil(() => Bone("BlueTeam/BlueTeamChar1").isPlaying);
            Assert.True(Bone("BlueTeam/BlueTeamChar1").IsPlaying("anim_idle"));
            Assert.True(Bone("RedTeam/RedTeamChar1").IsPlaying("anim_idle_red"));
            Assert.NotNull(Find("Battle/RedTeam/RedTeamChar1/Anim").GetComponent<Animation>().GetClip("anim_dodge"));
            // Fenrir's awakened buff shows with its turns on both sides; Gwen's is banned in the campaign.
            RunUntil(() => Find("Battle/RedTeam/RedTeamChar1/Buff") != null);
            Assert.Equal("icon_buff_attack", Find("Battle/RedTeam/RedTeamChar1/Buff").GetComponent<UISprite>().spriteName);
            Assert.Equal("3", Find("Battle/RedTeam/RedTeamChar1/BuffCount/Turns").GetComponent<tk2dTextMesh>().text);
            Assert.NotNull(Find("Battle/BlueTeam/BlueTeamChar2/Buff"));
            Assert.Null(Find("Battle/RedTeam/RedTeamChar3/Buff"));
            // The red second character's shadow takes the "shadow" sprite.
            Assert.Equal("shadow", Find("Battle/RedTeam/RedTeamChar2/Shadow").GetComponent<tk2dSprite>().spriteName);

            Tap("Battle Win");
            // One exchange first: the winners' first casts, the losers' first dodges, the buffs end;
            // then the losers fall, and stay down after their die clip.
            Engine.Frame();
            Assert.True(Bone("BlueTeam/BlueTeamChar1").IsPlaying("anim_cast"));
            Assert.True(Find("Battle/RedTeam/RedTeamChar1/Anim").GetComponent<Animation>().IsPlaying("anim_dodge"));
            Assert.Null(Find("Battle/RedTeam/RedTeamChar1/Buff"));
            Assert.True(Bone("RedTeam/RedTeamChar2").IsPlaying("anim_die"));
            // The win talk replaces the battle UI and has two lines, each advanced with
            // OnClickNext.
            RunUntil(() => Find("BattleScriptWindow") != null);
            Assert.Null(Find("BattleUI"));
            Assert.Equal("The fire-setters are running!", LabelText("BattleScriptWindow/Text"));
            Tap("BattleScriptWindow OnClickNext");
            Assert.Equal("Well fought. On to the keep.", LabelText("BattleScriptWindow/Text"));
            Tap("BattleScriptWindow OnClickNext");
            // The three-star effect plays before the result window exists. The level-up view
            // follows, and by then the fallen red character has stopped and the blue one is back
            // at idle.
            RunUntil(() => Find("GameResult/ResultStar/result_effect_star_3(Clone)") != null);
            Assert.Null(Find("ResultWindow"));
            RunUntil(() => Find("LevelUpWindow/View") != null);
            Assert.False(Bone("RedTeam/RedTeamChar2").isPlaying);
            Assert.True(Bone("BlueTeam/BlueTeamChar1").IsPlaying("anim_idle"));
            // This is the 280 + 34 = 314 crossing of 300 traced in the constructor.
            Assert.Equal("Lv 4 > Lv 5", LabelText("LevelUpWindow/View/Level"));
            Assert.Null(Find("ResultWindow"));
            Tap("LevelUpWindow OnClose");
            // The rewards of the clear reply, one recycled row each, by type; then the chapter that
            // the clear opened.
            RunUntil(() => Find("NewChapterMessageBox") != null);
            Assert.Equal("Victory", LabelText("ResultWindow/Result"));
            // Gold and experience come from the reply's clear_gold 400 and clear_exp 34.
            Assert.Equal("Gold +400  EXP +34", LabelText("ResultWindow/Currency"));
            Transform _grid = Find("ResultWindow/AllReciveResult/Grid").transform;
            Assert.Equal(new[] { "Jewelry 10", "Growth stone 2", "Chance Box 1", "Aria", "Ardin's soul stone", "Iron rune", "Aria's Festival Dress" },
                Enumerable.Range(0, 7).Select(i => _grid.GetChild(i).Find("Info").GetComponent<UILabel>().text));
            // The currency row shows the currency name in its icon's count label, the character
            // row shows level 1, and the soul stone row uses a soul item icon.
            Assert.Equal("Jewelry", _grid.GetChild(0).Find("CurrencyIcon(Clone)/Count").GetComponent<UILabel>().text);
            Assert.Equal("Lv 1", _grid.GetChild(3).Find("CharSimpleIcon(Clone)/Level").GetComponent<UILabel>().text);
            Assert.NotNull(_grid.GetChild(4).Find("SoulItemIcon(Clone)"));
            // The grid has an eighth row, but it stays inactive because only seven rewards came.
            Assert.False(_grid.GetChild(7).gameObject.activeSelf);
            // The chance box reward goes into the item inventory as one random box of code 502.
            Assert.Equal(1, ItemInvenManager.GetItemInvenCountByCode((int)ItemInvenBasic.ItemCategory.IC_RANDOM_BOX, 502));
            // The reply's new_chapter 3 is shown as chapter 3, and the lobby button stays hidden
            // until this box is closed.
            Assert.Equal("Season 1 Ch.3", LabelText("NewChapterMessageBox/ChapterNum"));
            Assert.Null(Find("ResultWindow/LobbyButton"));
            Tap("NewChapterMessageBox OnClose");
            RunUntil(() => Find("ResultWindow/LobbyButton") != null);
            // After the box, the stage number is 5 and the cleared stage holds 3 stars, both taken
            // from the clear reply.
            Assert.Equal(5, UserCampaignManager.GetStageNumber(0, 0));
            Assert.Equal(3, UserCampaignManager.GetStageClearStar(0, 0, 4));
            Tap("AllReciveResult OnClickOk");
            // OK closes only the reward list; the lobby button then returns to scene 6.
            Assert.Null(Find("ResultWindow/AllReciveResult"));

            Tap("LobbyButton OnClick");
            RunUntil(() => Engine.LoadedScene == 6 && Find("CampaignButton") != null);
        }

        [Fact]
        public void ALevelUpClosedBeforeItsViewOpensStaysWaiting()
        {
            // Builds a bare level-up window outside any scene, with an inactive view and a level
            // label on it.
            GameObject _window = new GameObject("LevelUpWindow");
            LevelUpWindow _levelUp = _window.AddComponent<LevelUpWindow>();
            _levelUp._objectView = new GameObject("View");
            _levelUp._objectView.SetActive(false);
            _levelUp._labelLevel = _levelUp._objectView.AddComponent<UILabel>();
            // A close sent before StartLevelUpEventProcess is ignored, so the level-up is still
            // pending. A close sent after it ends the level-up.
            _levelUp.StartLevelUp(4, false);
            _window.SendMessage("OnClose");
            Assert.True(_levelUp.IsLevelUp());
            _levelUp.StartLevelUpEventProcess();
            _window.SendMessage("OnClose");
            Assert.False(_levelUp.IsLevelUp());
        }

        [Fact]
        public void ALostCampaignStagePlaysItsLoseTalkEachTimeThenShowsNoStarsNorRewardsAndSendsNoClear()
        {
            StartStage();
            // One frame after the loss, the blue character plays its die clip. The lose talk, the
            // lose effect and the result window follow.
            Tap("Battle Lose");
            Engine.Frame();
            Assert.True(Bone("BlueTeam/BlueTeamChar1").IsPlaying("anim_die"));
            RunUntil(() => Find("BattleScriptWindow") != null);
            Assert.Equal("Fall back and regroup, commander.", LabelText("BattleScriptWindow/Text"));
            Tap("BattleScriptWindow OnClickNext");
            RunUntil(() => Find("GameResult/ResultStar/result_effect_lose(Clone)") != null);
            RunUntil(() => Find("ResultWindow/LobbyButton") != null);
            Assert.Equal("Defeat", LabelText("ResultWindow/Result"));
            // A loss shows no rewards and no level-up view. Stage number 4, level 4 and the
            // owner's non-win are all unchanged by the clear reply.
            Assert.Null(Find("ResultWindow/AllReciveResult"));
            Assert.Null(Find("LevelUpWindow/View"));
            Assert.Equal(4, UserCampaignManager.GetStageNumber(0, 0));
            Assert.Equal((short)4, UserDataManager.UserData.GetLevel());
            Assert.False(BattlePlayManager.IsOwnerWin());

            // The lose talk plays again on the next loss of the story's stage.
            Tap("LobbyButton OnClick");
            RunUntil(() => Engine.LoadedScene == 6 && Find("CampaignButton") != null);
            // The whole route is played again from the lobby, and the same lose line appears.
            StartStage();
            Tap("Battle Lose");
            RunUntil(() => Find("BattleScriptWindow") != null);
            Assert.Equal("Fall back and regroup, commander.", LabelText("BattleScriptWindow/Text"));
        }

        [Fact]
        public void AWonSpinoffStageSendsTheSpinoffClearAndListsItsRewards()
        {
            UserCampaignSpinoffManager.ReGameInit();
            // Chapter 1 starts at 2. The clear reply names index 2, and chapter 1's number
            // afterwards reads 3.
            UserCampaignSpinoffManager.UpdateChapterNumber(1, 2);
            // This clear reply lists its rewards under numbered keys such as "0", not in a
            // reward_list array.
            WriteApi("userCampaignSpinoffStageClear", "{\"result\":0,\"campaign_chapter\":1,\"campaign_index\":2,\"clear_gold\":100,\"clear_exp\":0,\"clear_char_exp\":12,\"global_week\":3,"
                + "\"0\":{\"index\":2001,\"type\":6,\"code\":501,\"count\":2}}");
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_CAMPAIGN_SPINOFF, true);
            BattlePlayManager.SetPlayDataByCampaignSpinoffSelecter(CampaignSpinoffModeData.GetCampaignBattleBasicByIndex(102));
            // The start reply is written after the mode is set and before the scene loads.
            WriteApi("userCampaignSpinoffStageStart", "{\"result\":0,\"rand_seed\":7}");
            LoadingManager.LoadLevelAsync(7, string.Empty);
            StartFromReadyScreen();
            // Typed while the start request is on its way: the battle ends once it has started.
            Tap("Battle Win");
            RunUntil(() => Find("ResultWindow/LobbyButton") != null);
            Assert.Equal("Ardin", LabelText("Battle/BlueTeam/BlueTeamChar1/Name"));
            Assert.Equal(3, UserCampaignSpinoffManager.GetChapterNumber(1));
            Assert.Equal("Gold +100  EXP +0", LabelText("ResultWindow/Currency"));
            Assert.Equal("Growth stone 2", LabelText("ResultWindow/AllReciveResult/Grid/AllReciveResultGridItem(Clone)/Info"));
        }

        /// <summary>Stage 2-1's battle scene, loaded as its start would load it.</summary>
        void LoadStageBattle()
        {
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_CAMPAIGN_SEASON1, true);
            BattlePlayManager.SetPlayDataByCampaignSelecter(CampaignModeData.Data(0).GetCampaignBattleBasicByIndex(4));
            LoadingManager.LoadLevelAsync(7, string.Empty);
            StartFromReadyScreen();
            RunUntil(() => Find("Battle/RedTeam/RedTeamChar1/Buff") != null);
        }

        [Fact]
        public void TheBuffIconShowsTheNewestBuffAndAClipsAreRemovedWhenACharacterLeaves()
        {
            LoadStageBattle();
            GameObject _fenrir = Find("Battle/RedTeam/RedTeamChar1");
            // The owner's second battle character is given as the character data of every
            // BuffParent built here.
            BattleCharData _data = BattlePlayManager.GetOwnerBattleCharList()[1];
            BuffParent _debuff = new BuffParent(BuffInfoData.GetBuffBasicByCode(703), _data);
            // Debuff 703 replaces the buff icon: the Buff sprite is gone and the DeBuff sprite
            // shows its 2 turns.
            _fenrir.SendMessage("StartBuff", _debuff);
            Assert.Null(Find("Battle/RedTeam/RedTeamChar1/Buff"));
            Assert.Equal("icon_debuff", Find("Battle/RedTeam/RedTeamChar1/DeBuff").GetComponent<UISprite>().spriteName);
            Assert.Equal("2", Find("Battle/RedTeam/RedTeamChar1/BuffCount/Turns").GetComponent<tk2dTextMesh>().text);
            // A buff with no icon is never shown; ending the newest shows the one before it.
            _fenrir.SendMessage("StartBuff", new BuffParent(BuffInfoData.GetBuffBasicByCode(704), _data));
            _fenrir.SendMessage("EndBuff", _debuff);
            Assert.Equal("icon_buff_attack", Find("Battle/RedTeam/RedTeamChar1/Buff").GetComponent<UISprite>().spriteName);
            Assert.Equal("3", Find("Battle/RedTeam/RedTeamChar1/BuffCount/Turns").GetComponent<tk2dTextMesh>().text);
            // A lasting buff shows the infinity mark instead of its turns.
            GameObject _blue = Find("Battle/BlueTeam/BlueTeamChar2");
            _blue.SendMessage("StartBuff", new BuffParent(BuffInfoData.GetBuffBasicByCode(702), _data));
            Assert.NotNull(Find("Battle/BlueTeam/BlueTeamChar2/BuffCount/Infinity"));
            Assert.Null(Find("Battle/BlueTeam/BlueTeamChar2/BuffCount/Turns"));
            // Beside the infinity mark, the Magic label shows 50.
            Assert.Equal("50", Find("Battle/BlueTeam/BlueTeamChar2/BuffCount/Magic").GetComponent<tk2dTextMesh>().text);

            // A cast plays its clip, then the bone goes back to idle.
            Find("Battle/BlueTeam/BlueTeamChar1").SendMessage("SetBoneCast");
            Engine.Frame();
            Assert.True(Bone("BlueTeam/BlueTeamChar1").IsPlaying("anim_cast"));
            RunUntil(() => Bone("BlueTeam/BlueTeamChar1").IsPlaying("anim_idle"));

            // A costume with no idle bone lets the earlier costume's bone go: a cast shows none.
            BattleCharData _ardin = BattlePlayManager.GetOwnerBattleCharList()[0];
            // Adds costume 9 to Ardin's design list so the costume change can find it. The finally
            // block removes it again, since this character data outlives the test.
            _ardin.GetChar()._designList.Add(new CharDesignBasic { _costumeCode = 9 });
            try
            {
                GameObject _first = Find("Battle/BlueTeam/BlueTeamChar1");
                // The prepare message is sent before the change itself, then a cast is requested.
                _first.SendMessage("OnChangeCostumePrepareProcess");
                _first.SendMessage("OnChangeCostume", new BattleCharData(_ardin._code, _ardin._level, 1, 0, 0, 0, 9));
                _first.SendMessage("SetBoneCast");
                // After that cast, the bone's first child is inactive.
                Assert.False(Find("Battle/BlueTeam/BlueTeamChar1/Bone").transform.GetChild(0).gameObject.activeSelf);
            }
            finally
            {
                _ardin.GetChar()._designList.RemoveAt(_ardin.GetChar()._designList.Count - 1);
            }

            Animation _anim = Find("Battle/RedTeam/RedTeamChar1/Anim").GetComponent<Animation>();
            // Fenrir's Anim component holds two clips. Deactivating the object and running one
            // frame removes both clips and every Bone child.
            Assert.Equal(2, _anim.GetClipCount());
            _fenrir.SetActive(false);
            Engine.Frame();
            Assert.Equal(0, _anim.GetClipCount());
            Assert.Equal(0, _fenrir.transform.Find("Bone").childCount);
        }

        [Fact]
        public void TheResultsCharacterSpeaksItsResultLineOnlyWhileTheVoiceSettingIsOn()
        {
            LoadStageBattle();
            GameObject _result = Find("GameResult");
            _result.SendMessage("SetBattleVoicePlayerType", BattleVoicePlayerType.BVPT_RESULT);
            // With the result voice type, "npc_10011" puts the clip kor_ardin_win on the result's
            // AudioSource.
            _result.SendMessage("AutoStartVoiceBattlePlay", "npc_10011");
            Assert.Equal("kor_ardin_win", _result.GetComponent<AudioSource>().clip.name);

            // The clip is cleared first so that a null clip proves nothing was played once the
            // voice switch is stored as 0.
            _result.GetComponent<AudioSource>().clip = null;
            PlayerPrefs.SetInt("GameSettingSwitch" + (int)GameSettingSwitchType.GGST_VOICE, 0);
            _result.SendMessage("AutoStartVoiceBattlePlay", "npc_10032");
            Assert.Null(_result.GetComponent<AudioSource>().clip);
        }

        [Fact]
        public void AModeBansItsBuffsAndTheLastModeSharesTheOtherModesBans()
        {
            // Campaign season 1 bans 702 but not 701, the AI arena does not ban 702, and mode 27
            // bans 701. Mode 27's UI list holds only 701.
            Assert.True(BanBuffInfoData.IsBanBuffCodeByCode((int)BattleModeType.BATTLE_MODE_CAMPAIGN_SEASON1, 702));
            Assert.False(BanBuffInfoData.IsBanBuffCodeByCode((int)BattleModeType.BATTLE_MODE_CAMPAIGN_SEASON1, 701));
            Assert.False(BanBuffInfoData.IsBanBuffCodeByCode((int)BattleModeType.BATTLE_MODE_AI_ARENA, 702));
            Assert.True(BanBuffInfoData.IsBanBuffCodeByCode(27, 701));
            Assert.Equal(new List<int> { 701 }, BanBuffInfoData.GetUIBanBuffCodeListByBattleModeType(27));
        }

        [Fact]
        public void TheAttachScriptsSetTheirSpritesAndTheGlobalBuildTakesItsOwnSprite()
        {
            LoadStageBattle();
            // The result window's banner takes its sprite when the window opens.
            Assert.Equal("result_banner_kor", ResultBannerSprite());
            Assert.Equal("icon_turn", Find("BattleUI/TurnIcon").GetComponent<UISprite>().spriteName);
            // The turn icon gets both its sprite name and an atlas.
            Assert.NotNull(Find("BattleUI/TurnIcon").GetComponent<UISprite>().atlas);
            tk2dSprite _shadow = Find("Battle/RedTeam/RedTeamChar1/Shadow").GetComponent<tk2dSprite>();
            // Deactivating the shadow object sets its sprite to "dummy".
            Find("Battle/RedTeam/RedTeamChar1/Shadow").SetActive(false);
            Assert.Equal("dummy", _shadow.spriteName);

            // Registering AppSettings with Region=GL and loading scene 7 again switches the banner
            // to result_banner_gl after one frame.
            Engine.RegisterResource("AppSettings", new TextAsset("Region=GL"));
            LoadingManager.LoadLevelAsync(7, string.Empty);
            Engine.Frame();
            Assert.Equal("result_banner_gl", ResultBannerSprite());
        }

        static string ResultBannerSprite()
        {
            // The result window is activated here because the banner takes its sprite when the
            // window opens, then the sprite name is read.
            GameObject _window = Find("GameResult").GetComponent<GameResultStepManager>()._objectResultWindow;
            _window.SetActive(true);
            return _window.transform.Find("ResultBanner").GetComponent<UISprite>().spriteName;
        }
    }
}
