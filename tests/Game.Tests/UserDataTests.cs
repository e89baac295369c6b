/*
 * Checks UserDataBasic, UserDailyData and UserBattleSettingBasic against the data tables by
 * calling their add, set and reset methods and reading back the results. Most tests build fresh
 * objects, but the battle-speed and login tests work through the shared UserDataManager state and
 * PlayerPrefs. Those two depend on the user index being set before anything is saved or loaded,
 * because each user's saved keys end in that index. The arena test changes static battle mode, so
 * it must put it back.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The session's user data against the tables in data/: level 1 needs 100 exp, level 2 150,
    /// levels 2 and 3 give 20 and 22 stamina, level 1 holds 30 stamina, stamina comes back every
    /// 5 minutes.
    /// </summary>
    public class UserDataTests : GameTest
    {
        [Fact]
        public void StaminaAddedAtItsCapRestartsTheRegenTimerAndIsNotClamped()
        {
            UserDataBasic _user = new UserDataBasic();
            _user.SetMovementSeconds(200);
            _user.SetMovement(20);
            // Adding 10 brings stamina from 20 to exactly the level-1 cap of 30, and the
            // assertions allow one second of clock drift.
            _user.AddMovementByClient(10);
            // Below the cap the countdown keeps running: 300 - (200 - 10) = 110.
            Assert.InRange(_user.GetMovementRemainSeconds(), 109, 110);

            // Adding 5 at the cap goes past it to 35.
            _user.AddMovementByClient(5);
            // At the cap (30) the countdown starts again, 10 seconds long on top of the 300.
            Assert.Equal(35, _user.GetMovement());
            Assert.InRange(_user.GetMovementRemainSeconds(), 309, 310);
        }

        [Fact]
        public void SpendingGemsTakesThePaidOnesFirst()
        {
            UserDataBasic _user = new UserDataBasic();
            // With true the 5 gems count as paid, so the user holds 5 paid and 100 free gems.
            _user.AddJewelryByClient(5, true);
            _user.AddJewelryByClient(100);
            // Spending 8 drains the 5 paid gems first, and the other 3 come from the free ones:
            // 100 - 3 = 97.
            _user.AddJewelryByClient(-8);
            Assert.Equal(0, _user.GetJewelryCash());
            Assert.Equal(97, _user.GetJewelryFree());
        }

        [Fact]
        public void ExperienceLevelsUpWithCarryOverAndTheNewLevelsStaminaBonus()
        {
            UserDataBasic _user = new UserDataBasic();
            // Level 1 needs 100, so 120 reaches level 2 with 20 left over, and stamina starts at
            // level 2's bonus of 20.
            _user.AddExpByClient(120, false);
            Assert.Equal(2, _user.GetLevel());
            Assert.Equal(20U, _user.GetExp());
            Assert.Equal(20, _user.GetMovement());

            // 20 + 340 covers level 2 (150) and level 3 (200) in one call.
            _user.AddExpByClient(340, false);
            Assert.Equal(4, _user.GetLevel());
            // 360 - 150 - 200 = 10 exp left at level 4.
            Assert.Equal(10U, _user.GetExp());
            // Each level crossed adds its own bonus, and the 24 comes from level 4's row in the
            // table.
            Assert.Equal(20 + 22 + 24, _user.GetMovement());
            Assert.Equal(26, _user.GetMaxDeckCost());
        }

        [Fact]
        public void ExperienceStopsAtTheTopLevel()
        {
            UserDataBasic _user = new UserDataBasic();
            // Exp beyond the top level is dropped, so exp reads 0 at level 45.
            _user.AddExpByClient(100000, false);
            Assert.Equal(45, _user.GetLevel());
            Assert.Equal(0U, _user.GetExp());

            // A level above the top is held at 45.
            _user.SetLevel(99);
            Assert.Equal(45, _user.GetLevel());
        }

        [Fact]
        public void DailyResetRefillsTheCountersFromTheTables()
        {
            UserDailyData _daily = new UserDailyData();
            _daily.SetPartyRaidPlayCount(2);
            _daily.SetTimeRetentionSeconds(600);
            // Finishing a friend deletion uses up the day's allowance, so the count drops to 0.
            _daily.CompleteDeleteFriend();
            _daily.MinusFreeScoutCount();
            Assert.Equal(0, _daily.GetDeleteFriendCount());

            // Every counter except the party-raid count is refilled from the tables, and the
            // retention timer is cleared even though 600 was set.
            _daily.SetDefaultDailyData();
            Assert.Equal(5, _daily.GetEnergy());
            Assert.Equal(10, _daily.GetThanksGivePoint());
            Assert.Equal(10, _daily.GetDeleteFriendCount());
            Assert.Equal(5, _daily.GetTerritoryClearCount());
            Assert.Equal(0, _daily.GetTimeRetentionRemainSeconds());
            Assert.Equal(3, _daily.GetTimeRetentionCount());
            Assert.Equal(10, _daily.GetGrowthModeWinLimitCount());
            Assert.Equal(5, _daily.GetGrowthModeWinLimitReserveCount());
            Assert.Equal(1, _daily.GetFreeScoutCount());
            // The party-raid count set before the reset survives it.
            Assert.Equal(2, _daily.GetPartyRaidPlayCount());
        }

        [Fact]
        public void BattleSpeedIsSavedPerUserAndLoadedBack()
        {
            // Settings are saved under the current user index, so it has to be set before saving.
            UserDataManager.UserData.SetUserIndex(7);
            UserDataManager.BattleSettingData.SetBattleSpeed(GameSpeedValue.GSV_FAST);
            // Setting the fixed speed afterwards leaves the saved battle speed at GSV_FAST.
            UserDataManager.BattleSettingData.SetFixedBattleSpeed(GameSpeedValue.GSV_NORMAL);
            // A new run reads the PlayerPrefs file again.
            Engine.Reset();

            UserBattleSettingBasic _setting = new UserBattleSettingBasic();
            _setting.LoadData();
            Assert.Equal((int)GameSpeedValue.GSV_FAST, _setting.GetBattleSpeed());

            // User 8 has nothing saved, so loading falls back to GSV_HALF.
            UserDataManager.UserData.SetUserIndex(8);
            _setting = new UserBattleSettingBasic();
            _setting.LoadData();
            Assert.Equal((int)GameSpeedValue.GSV_HALF, _setting.GetBattleSpeed());
        }

        [Fact]
        public void BattleSpeedRateIsFixedInArenaTournamentMode()
        {
            UserBattleSettingBasic _setting = new UserBattleSettingBasic();
            _setting.SetFixedBattleSpeed(GameSpeedValue.GSV_NORMAL);
            // The fixed speed picks the rate: GSV_NORMAL gives 1.5 and GSV_HALF gives 1.0.
            Assert.Equal(1.5f, _setting.GetBattleSpeedRate());
            _setting.SetFixedBattleSpeed(GameSpeedValue.GSV_HALF);
            Assert.Equal(1.0f, _setting.GetBattleSpeedRate());
            try
            {
                // Arena tournament mode overrides the fixed speed with 2.2.
                BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_ARENA_TOURNAMENT, true);
                Assert.Equal(2.2f, _setting.GetBattleSpeedRate());
            }
            finally
            {
                // The battle mode is static, so it is reset here to keep later tests from seeing
                // the tournament rate.
                BattlePlayManager.SetBattleModeType(BattleModeType.BATTLE_MODE_NONE, true);
            }
        }

        [Fact]
        public void LoginReplyFillsTheUserAndLoadsWhatTheDeviceKeepsForIt()
        {
            // Each key ends in 7001, so the login loads these values for the user index in the
            // reply.
            PlayerPrefs.SetInt("_newbieCurrentCount_7001", 3);
            PlayerPrefs.SetInt("_newbieRewardCount_7001", 2);
            PlayerPrefs.SetString("_collectionTutorialList_1_7001", "4,9,");
            PlayerPrefs.SetString("_userBattleSetting27001", "2,");
            // A comment left from the previous account is cleared by the login.
            UserDataManager.UserData.SetInfoComment("previous account");

            int _result = new PlatformLoginRequest(null).OnRequestParse(new JSONObject(
                "{\"result\":0,\"user_index\":7001,\"user_id\":\"Guest7001\",\"user_level\":2,\"user_exp\":30,\"gold\":500,\"jewelry_free\":20,\"jewelry_cash\":5,\"movement\":40}"));

            UserDataBasic _user = UserDataManager.UserData;
            Assert.Equal(0, _result);
            Assert.Equal(7001u, _user.GetUserIndex());
            Assert.Equal(2, _user.GetLevel());
            // The total is 20 free plus 5 paid gems.
            Assert.Equal(25, _user.GetJewelry());
            Assert.Equal(string.Empty, _user.GetInfoComment());
            Assert.Equal(3, _user.NewbieAttendanceCurrentCount);
            Assert.Equal(2, _user.NewbieAttendanceRewardCount);
            // The saved list "4,9," marks tutorials 4 and 9 as seen, and 5 is not in it.
            Assert.True(_user._isTutorial(9));
            Assert.False(_user._isTutorial(5));
            Assert.Equal((int)GameSpeedValue.GSV_FAST, UserDataManager.BattleSettingData.GetBattleSpeed());
        }
    }
}
