/*
 * Drives the lobby's settings and inventory windows by tapping named objects, and checks the
 * account link flows and the nickname change against the replies the test server holds. Each scene
 * test logs into the lobby first, taps an object by name and method, waits with RunUntil for a
 * window or box, and then reads labels and the static UserDataManager state. Stored PlayerPrefs
 * links and WriteApi replies are set before the settings open, and they decide which path a link
 * takes: the plain success box, or the gearing window that offers another member's account. The
 * last test calls ChatInfoData's name checks directly, with no scene.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Account linking from the settings window, and the nickname change.
    /// </summary>
    public class AccountTests : LobbyLoginTest
    {
        /// <summary>
        /// Logs in and taps the settings button. Callers set any PlayerPrefs key or WriteApi reply
        /// before calling it, as the tests below do.
        /// </summary>
        void OpenSettings()
        {
            LoginToLobby();
            Tap("SettingButton", "OnClick");
        }

        [Fact]
        public void GoogleLinkAndFacebookConnectLogInAgainAndSayLinked()
        {
            OpenSettings();
            // The member id before any link. The Google link must leave it unchanged, which is
            // checked once its box shows.
            string _memberId = UserDataManager.UserData.GetPlatformGameId();

            Tap("GoogleGearingButton", "OnClickPlatfomrGearingButton");
            // The link reports through a message box only once its reply comes back, so the test
            // waits frames for the box instead of asserting right after the tap.
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal(LocalTextData.GetLocalText(1316), LabelText("MessageBox/Text"));
            Assert.Equal((int)PlatformLoginType.GOOGLE, UserDataManager.UserData.GetPlatformLoginType());
            Assert.Equal(_memberId, UserDataManager.UserData.GetPlatformGameId());
            Tap("MessageBox", "OnClickOk");

            // Facebook goes through the connect button's method rather than the gearing one. Its
            // success switches the stored login type from GOOGLE to FACEBOOK.
            Tap("FacebookConnectButton", "OnClickPlatfomrConnectButton");
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal(LocalTextData.GetLocalText(1316), LabelText("MessageBox/Text"));
            Assert.Equal((int)PlatformLoginType.FACEBOOK, UserDataManager.UserData.GetPlatformLoginType());
            Tap("MessageBox", "OnClickOk");

            // A platform that the device does not link (Game Center here) says so and asks nothing.
            Find("GoogleGearingButton").GetComponent<PlatformGearingButton>()._data._type = PlatformLoginType.GAMECENTER;
            Tap("GoogleGearingButton", "OnClickPlatfomrGearingButton");
            // The refusal shows in the same tap with no frames waited, and the login type stays
            // FACEBOOK from the step before.
            Assert.Equal("Not Support API By Pmang", LabelText("MessageBox/Text"));
            Assert.Equal((int)PlatformLoginType.FACEBOOK, UserDataManager.UserData.GetPlatformLoginType());

            // A link's member id given as a string is read as well as a number.
            Assert.Equal("424242", new PlatformConnectCompleteData("{\"value\":{\"conflict_yn\":\"N\",\"member\":{\"member_id\":\"424242\"}}}").GetMemberId());
        }

        [Fact]
        public void AccountKeptForAnotherMemberOpensTheGearingWindowAndItsChoiceLogsInAsThatMember()
        {
            // A stored link under this key holds member 424242. It makes the Google link open the
            // gearing window instead of the plain success box.
            PlayerPrefs.SetString("PPLinked_google", "424242");
            OpenSettings();

            Tap("GoogleGearingButton", "OnClickPlatfomrGearingButton");
            RunUntil(() => Find("AccountGearingWindow") != null);
            Assert.Equal("Link a Google account", LabelText("AccountGearingWindow/Contents/Title"));
            // The previous account's line comes from the test server's reply for the stored
            // member. The current line is the logged-in guest, whose level is read live, so only
            // its start is compared.
            Assert.Equal("Nickname Knight77  Lv.35\nJewels 1250", LabelText("AccountGearingWindow/Contents/PrevInfo"));
            Assert.StartsWith("Nickname Guest100245  Lv." + UserDataManager.UserData.GetLevel() + "\n", LabelText("AccountGearingWindow/Contents/CurrentInfo"));
            // Pins the red channel of the current account's label at 1.
            Assert.Equal(1f, Find("AccountGearingWindow/Contents/CurrentInfo").GetComponent<UILabel>().color.r);

            // Choosing the previous account first asks for confirmation with text 1700, its
            // platform placeholder filled for GOOGLE, on a box whose OK button reads Go on.
            Tap("AccountGearingWindow", "OnClickOk");
            Assert.Equal(LocalTextData.RepleaceStringByPlatformLoginType(PlatformLoginType.GOOGLE, LocalTextData.GetLocalText(1700)), LabelText("MessageBox/Text"));
            Assert.Equal("Go on", LabelText("MessageBox/ButtonOk"));
            Tap("MessageBox", "OnClickOk");

            // After the confirmation, the game id becomes the stored member's, and the last box's
            // OK takes the game back to the title scene.
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal(LocalTextData.GetLocalText(1317), LabelText("MessageBox/Text"));
            Assert.Equal("OK", LabelText("MessageBox/ButtonOk"));
            Assert.Equal("424242", UserDataManager.UserData.GetPlatformGameId());
            Tap("MessageBox", "OnClickOk");
            RunUntil(() => Engine.LoadedScene == (int)ESceneIndex.GAME_TITLE);
        }

        [Fact]
        public void OwnerDataMissingOpensTheGearingWindowWithTheNotFoundText()
        {
            // The same stored link, but for Facebook, with the owner-data reply at result 301. The
            // gearing window still opens, shows text 845 in place of the previous account's
            // details, and no error box appears.
            PlayerPrefs.SetString("PPLinked_facebook", "424242");
            WriteApi("ownerOtherData", "{\"result\":301}");
            OpenSettings();

            Tap("FacebookConnectButton", "OnClickPlatfomrConnectButton");
            RunUntil(() => Find("AccountGearingWindow") != null);
            Assert.Equal(LocalTextData.GetLocalText(845), LabelText("AccountGearingWindow/Contents/PrevInfo"));
            Assert.Null(Find("MessageBox"));
        }

        /// <summary>
        /// Opens the nickname change from the inventory and points it, by a method called by name
        /// through SendMessage, at inventory index 1, the ticket counted below.
        /// </summary>
        void OpenNickNameChange()
        {
            LoginToLobby();
            Tap("InventoryButton", "OnClick");
            Tap("ChangeNickNameButton", "OnClick");
            Find("ChangeNickName").SendMessage("SetChangeNickNameItemInvenIndex", 1);
        }

        [Fact]
        public void TypedNicknameIsSentAndTheReplySetsItAndTakesTheTicket()
        {
            OpenNickNameChange();
            Assert.Equal("Nickname Change Ticket", LabelText("ChangeNickName/Contents/ItemName"));

            // The default server reply is used here. It sets the typed name as the user's id and
            // leaves the ticket count at 1.
            Find("NickNameInput").GetComponent<UIInput>().Insert("Alice");
            Tap("ChangeNickName", "OnOK");
            RunUntil(() => Find("ChangeNickName") == null);
            Assert.Equal("Alice", UserDataManager.UserData.GetID());
            // The count drops from 2, the count the test below shows when no request is sent, to
            // 1.
            Assert.Equal(1, ItemInvenManager.GetItemInvenByIndex(1)._count);
        }

        [Fact]
        public void EmptyOrOutOfBoundsNameShowsItsBoxAndSendsNothing()
        {
            // This reply would set the ticket count to 0. The count of 2 at the end shows it was
            // never fetched.
            WriteApi("itemUseChangeUserId", "{\"result\":0,\"item_count\":0}");
            OpenNickNameChange();

            // With an empty input the box shows text 65, and no request is sent.
            Tap("ChangeNickName", "OnOK");
            Assert.Equal(LocalTextData.GetLocalText(65), LabelText("MessageBox/Text"));
            Tap("MessageBox", "OnClickOk");

            // One letter is too short and thirteen are too long; both show text 66. The input is
            // cleared first so that each name is typed on its own.
            foreach (string _name in new string[] { "A", "ABCDEFGHIJKLM" })
            {
                Find("NickNameInput").GetComponent<UIInput>().value = string.Empty;
                Find("NickNameInput").GetComponent<UIInput>().Insert(_name);
                Tap("ChangeNickName", "OnOK");
                Assert.Equal(LocalTextData.GetLocalText(66), LabelText("MessageBox/Text"));
                Tap("MessageBox", "OnClickOk");
            }
            // Ten frames give any request that had gone out time to be answered. The window still
            // open and both tickets left show that none went out.
            for (int i = 0; i < 10; ++i)
                Engine.Frame();
            Assert.NotNull(Find("ChangeNickName"));
            Assert.Equal(2, ItemInvenManager.GetItemInvenByIndex(1)._count);
        }

        [Fact]
        public void NameRulesRefuseBlanksOtherScriptsJamoSignsAndBlockedWords()
        {
            // An ordinary space and a zero-width space both count as blanks.
            Assert.True(ChatInfoData.IsStringBlackSpace("Al ice"));
            Assert.True(ChatInfoData.IsStringBlackSpace("Al\u200Bice"));
            // Cyrillic fails the language check, while Hangul mixed with Latin passes.
            Assert.False(ChatInfoData.IsSupportLanguageCheck("Алиса"));
            Assert.True(ChatInfoData.IsSupportLanguageCheck("앨리스Alice"));
            // GetNickNameCheck returns one NickCheck per refusal: a lone jamo, a sign such as '!',
            // and a blocked word inside the name. Hangul syllables with digits give NC_OK.
            Assert.Equal(NickCheck.NC_KOR_JAMO, ChatInfoData.GetNickNameCheck("앨ㄹ스"));
            Assert.Equal(NickCheck.NC_SPECIAL_STRING, ChatInfoData.GetNickNameCheck("Alice!"));
            Assert.Equal(NickCheck.NC_BLOCK_NICK, ChatInfoData.GetNickNameCheck("TheAdmin"));
            Assert.Equal(NickCheck.NC_OK, ChatInfoData.GetNickNameCheck("앨리스99"));
        }
    }
}
