using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CampaignTests : GameTest
    {
        const string Gui = "CampaignWindow/Contents/CampaignModeGUI/";

        /// <summary>The campaign progress reply: season 1's next stage and stars at each level.</summary>
        static string Progress(int _normal, string _normalStars, int _hard, string _hardStars, int _newChapter = 0, int _newHard = 0)
        {
            return "{\"result\":0,\"campaign_list\":[{\"season\":0,\"level\":0,\"stage_number\":" + _normal + ",\"star_list\":\"" + _normalStars + "\",\"new_chapter\":" + _newChapter
                + "},{\"season\":0,\"level\":1,\"stage_number\":" + _hard + ",\"star_list\":\"" + _hardStars + "\",\"new_chapter\":" + _newHard + "}]}";
        }

        static void Tap(string _line)
        {
            Assert.True(Launcher.Program.Tap(_line), _line);
        }

        public CampaignTests()
        {
            UserCampaignManager.SetSelectChapterLevel(0, StageLevelValue.SLV_LEVEL0);
            UserDataManager.UserData.SetLevel((short)5);
            BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_NONE, false);
            StartServer();
        }

        /// <summary>The lobby, and its Campaign button once the progress reply is in.</summary>
        void OpenCampaign(string _progress)
        {
            WriteApi("userCampaignData", _progress);
            Engine.LoadScene((int)ESceneIndex.GAME_LOBBY);
            Engine.Frame();
            Tap("CampaignButton OnClick");
            RunUntil(() => Find(Gui + "QuickStartButton") != null);
        }

        [Fact]
        public void CampaignShowsTheChaptersAndStagesAndAnOpenStagePlaysItsTalkThenAsksForTheBattleScene()
        {
            OpenCampaign(Progress(4, "3*2*1*", 2, "2*"));

            Assert.Equal("Season 1 The Border War", LabelText(Gui + "SeasonTitle"));
            for (int i = 1; i <= 3; ++i)
                Assert.Equal(i.ToString(), LabelText(Gui + "Map/Chapter" + i + "/ChapterNum"));
            Assert.NotNull(Find(Gui + "Map/Chapter2/Focus"));
            Assert.Null(Find(Gui + "Map/Chapter1/Focus"));
            // The next stage (4) is in chapter 2: its first stage is next, the others locked, the
            // last one a boss.
            Assert.Equal("Ch.2 The Burning Forest", LabelText(Gui + "ChapterTitle"));
            Assert.Equal("2-1", LabelText(Gui + "StageGrid/Stage1/StageTitle/Title"));
            Assert.NotNull(Find(Gui + "StageGrid/Stage1/Next"));
            Assert.Null(Find(Gui + "StageGrid/Stage1/Lock"));
            Assert.NotNull(Find(Gui + "StageGrid/Stage2/Lock"));
            Assert.NotNull(Find(Gui + "StageGrid/Stage3/StageTitle/BossTitle"));
            Assert.Equal("card_1031", Find(Gui + "StageGrid/Stage3/Boss").GetComponent<UISprite>().spriteName);
            Assert.Null(Find(Gui + "StageGrid/Stage4"));
            Assert.Equal("The forest is on fire. Find who lit it.", LabelText(Gui + "Npc/SpeechBalloon/Content"));
            Assert.Equal("Quick start [Normal]2-1", LabelText(Gui + "QuickStartButton/Number"));

            // A locked stage says so and starts nothing.
            Tap("Stage2 OnClickStage");
            Assert.Equal("Clear the stages before it first.", LabelText("MessageBox/Text"));
            Tap("MessageBox OnClickOk");
            Assert.False(BattlePlayManager.IsBattleStart());

            // The open stage plays its start talk, then asks for scene 7 with its play data.
            Tap("Stage1 OnClickStage");
            RunUntil(() => Find("LargeTalkWindow") != null);
            Assert.Equal("Smoke over the trees, commander.", LabelText("LargeTalkWindow/Text"));
            Tap("LargeTalkWindow OnClickNext");
            Tap("LargeTalkWindow OnClickNext");
            RunUntil(() => Engine.LoadedScene == 7);
            Assert.Equal(7, LoadingManager.GetLoadLevel());
            Assert.True(BattlePlayManager.IsBattleStart());
            Assert.Equal(BattleModeType.BATTLE_MODE_CAMPAIGN_SEASON1, BattlePlayManager.GetBattleModeType());
            Assert.Equal(4, BattlePlayManager.GetCampaignModeBattleBasic()._index);
            Assert.Equal(104, BattlePlayManager.GetEnemyBattleIndex());
            Assert.Equal(12, BattlePlayManager.GetBackgroundMapIndex());
        }

        [Fact]
        public void HardLevelReadsTheHardFieldsAndItsStarsAndAStartTalkPlaysOnlyOnce()
        {
            CampaignModeBattleBasic _stage = CampaignModeData.Data(0).GetCampaignBattleBasicByIndex(2);
            Assert.Equal(102, _stage.GetBattleIndex(StageLevelValue.SLV_LEVEL0));
            Assert.Equal(202, _stage.GetBattleIndex(StageLevelValue.SLV_LEVEL2));
            Assert.Equal(200, _stage.GetRewardGold(StageLevelValue.SLV_LEVEL1));
            Assert.Equal(400, _stage.GetRewardGold(StageLevelValue.SLV_LEVEL2));
            Assert.Equal(3, CampaignModeData.Data(0).GetChapterBasicbyIndex(1).GetLevelLimit(StageLevelValue.SLV_LEVEL2));
            Assert.Equal("Season 1 Campaign-Hard-The Border Village 1-2", _stage.GetBattleStageName(StageLevelValue.SLV_LEVEL2));
            Assert.Equal("Season 1 Campaign-Normal-The Border Village 1-2", _stage.GetBattleStageName(StageLevelValue.SLV_LEVEL0));

            OpenCampaign(Progress(4, "3*3*3*", 2, "2*"));
            // Chapter 1 is fully starred on the normal level only.
            Assert.Equal("icon_star_s2", Find(Gui + "Map/Chapter1/NormalStar").GetComponent<UISprite>().spriteName);
            Assert.Equal("star_null", Find(Gui + "Map/Chapter1/HardStar").GetComponent<UISprite>().spriteName);

            // The hard tab shows chapter 1, where stage 1 has two stars and stage 2 is next.
            Tap("HardTab OnPress true");
            Assert.False(Find(Gui.Replace("CampaignModeGUI/", "CampaignTabWindow/HardTab")).GetComponent<Collider>().enabled);
            Assert.Equal("Ch.1 The Border Village", LabelText(Gui + "ChapterTitle"));
            Assert.NotNull(Find(Gui + "StageGrid/Stage1/StageTitle/Star2"));
            Assert.Null(Find(Gui + "StageGrid/Stage1/StageTitle/Star3"));
            Assert.NotNull(Find(Gui + "StageGrid/Stage2/Next"));
            Assert.Equal("CampaignGUI1*stage_hard", Find(Gui + "StageGrid/Stage2/Background").GetComponent<UISprite>().spriteName);

            // The user's level 5 is over the hard limit 3: stage 2 starts with the hard data and
            // no talk, since the talk is the newest normal stage's.
            Tap("Stage2 OnClickStage");
            RunUntil(() => Engine.LoadedScene == 7);
            Assert.Equal(202, BattlePlayManager.GetEnemyBattleIndex());
            Assert.Equal(StageLevelValue.SLV_LEVEL2, BattlePlayManager.GetCampaignStageLevel());

            // The quick start then names the hard stage 1-2; stage 4's talk, once seen, is not
            // played again.
            OpenCampaign(Progress(4, "3*3*3*", 2, "2*"));
            Assert.Equal("Quick start [Hard]1-2", LabelText(Gui + "QuickStartButton/Number"));
            Tap("NormalTab OnPress true");
            Tap("Stage1 OnClickStage");
            RunUntil(() => Find("LargeTalkWindow") != null);
            Tap("LargeTalkWindow OnClickNext");
            Tap("LargeTalkWindow OnClickNext");
            RunUntil(() => Engine.LoadedScene == 7);
            OpenCampaign(Progress(4, "3*3*3*", 2, "2*"));
            Tap("Stage1 OnClickStage");
            RunUntil(() => Engine.LoadedScene == 7, () => Assert.Null(Find("LargeTalkWindow")));
            Assert.Equal(4, BattlePlayManager.GetCampaignModeBattleBasic()._index);

            // The quick start starts the stage last played, in its level, through the lobby's move
            // controller.
            OpenCampaign(Progress(4, "3*3*3*", 2, "2*"));
            Tap("HardTab OnPress true");
            Assert.Equal("Quick start [Normal]2-1", LabelText(Gui + "QuickStartButton/Number"));
            Tap("QuickStartButton OnClick");
            RunUntil(() => Engine.LoadedScene == 7);
            Assert.Equal(4, BattlePlayManager.GetCampaignModeBattleBasic()._index);
            Assert.Equal(104, BattlePlayManager.GetEnemyBattleIndex());
        }

        [Fact]
        public void LockedSeasonChapterAndLevelRefuseAndAnOpenedChapterIsAnnounced()
        {
            OpenCampaign(Progress(4, "3*2*1*", 1, "", 2));
            // The progress opened chapter 2: the box announces it once, in the normal colours.
            Assert.Equal("A new chapter is open!", LabelText("NewChapterMessageBox/Ment"));
            Assert.Equal("Season 1 Ch.2", LabelText("NewChapterMessageBox/ChapterNum"));
            Assert.Equal("The Burning Forest", LabelText("NewChapterMessageBox/ChapterName"));
            Assert.Equal(Color.gray, Find("NewChapterMessageBox/Ment").GetComponent<UILabel>().gradientBottom);
            Tap("NewChapterMessageBox OnClose");
            RunUntil(() => Find("NewChapterMessageBox") == null);

            // Season 2 opens after season 1's stage 6; chapter 3 after chapter 2.
            Tap("CampaignModeGUI SelectSeason 1");
            Assert.Equal("Clear Season 1 [Normal] 2-3 to open.", LabelText("MessageBox/Text"));
            Tap("MessageBox OnClickOk");
            Tap("Chapter3 OnClickChapter");
            Assert.Equal("Clear the stages before it first.", LabelText("MessageBox/Text"));
            Tap("MessageBox OnClickOk");
            Assert.Equal("Ch.2 The Burning Forest", LabelText(Gui + "ChapterTitle"));
            Tap("Chapter1 OnClickChapter");
            Assert.Equal("Ch.1 The Border Village", LabelText(Gui + "ChapterTitle"));

            // The hard level of chapter 1 needs level 3; the user is level 1 here.
            UserDataManager.UserData.SetLevel((short)1);
            Tap("HardTab OnPress true");
            Tap("Stage1 OnClickStage");
            Assert.Equal("3 Lv. or higher is needed to enter.", LabelText("MessageBox/Text"));
            Assert.False(BattlePlayManager.IsBattleStart());
            UserDataManager.UserData.SetLevel((short)5);

            // Past stage 6 the hard chapter opening shows in the hard colours, and season 2 opens.
            OpenCampaign(Progress(7, "", 4, "", 0, 2));
            Assert.Equal(new Color(0.8f, 0.1f, 0.1f), Find("NewChapterMessageBox/Ment").GetComponent<UILabel>().gradientBottom);
            Assert.Equal("A new hard chapter is open!", LabelText("NewChapterMessageBox/Ment"));
            Tap("NewChapterMessageBox OnClose");
            Tap("CampaignModeGUI SelectSeason 1");
            Assert.Equal("Season 2 The Frozen Sea", LabelText(Gui + "SeasonTitle"));
            Assert.Null(Find(Gui + "Map/Chapter3"));
            Assert.Equal("Ch.1 The Frozen Coast", LabelText(Gui + "ChapterTitle"));
        }
    }
}
