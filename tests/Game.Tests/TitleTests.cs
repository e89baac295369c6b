/*
 * Runs the title scene against canned replies for the version check, the server list and the
 * platform login, and follows each branch. The branches are: the permission notice then a guest
 * login into the lobby, forced and optional update warnings, full maintenance, a refused platform
 * sign-in, and a server that stays down until a retry. WriteTitleReplies must run before
 * OpenTitle, which starts the server and then loads the title scene. The server-down test loads
 * the scene without starting the server. Each outcome is read from Engine's quit flag, its opened
 * URLs and its loaded scene.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TitleTests : GameTest
    {
        /// <summary>The server's replies for the title, with the version and maintenance state given.</summary>
        void WriteTitleReplies(string _serverVersion, int _maintenance)
        {
            // The version and maintenance flag change per test. The download URL is what the
            // update window opens, and the first announcement entry is the text the
            // full-maintenance box shows.
            WriteApi("selectVersion", "{\"result\":0,\"maintenance_element\":" + _maintenance + ",\"server_version\":\"" + _serverVersion +
                "\",\"download_url\":\"https://store.test/app\",\"announce\":[\"점검 중\",\"Maintenance\"]}");
            // Points the client's server list at the local server on the test's port.
            WriteApi("selectIpList", "{\"result\":0,\"ip_list\":[{\"ip\":\"127.0.0.1\",\"port\":" + _port + "}]}");
            // These values are what the guest-login test reads back from UserData once the lobby
            // loads.
            WriteApi("platformLogin", "{\"result\":0,\"user_index\":7001,\"user_id\":\"Guest7001\",\"user_level\":3,\"user_exp\":10,\"gold\":500,\"jewelry_free\":20,\"jewelry_cash\":5,\"movement\":40}");
        }

        void OpenTitle()
        {
            StartServer();
            Engine.LoadScene((int)ESceneIndex.GAME_TITLE);
        }

        [Fact]
        public void MatchingVersionGoesThroughTheNoticeAndAGuestLoginIntoTheLobby()
        {
            // With Application.version as the server version there is no update warning, so the
            // permission notice comes first.
            WriteTitleReplies(Application.version, 0);
            OpenTitle();

            RunUntil(() => Find("AndroidPermissionNotiWindow") != null);
            Assert.Equal(AppPatchTextData.GetLocalText(115), LabelText("AndroidPermissionNotiWindow/Storage/StorageTitle"));
            Assert.Equal(AppPatchTextData.GetLocalText(116), LabelText("AndroidPermissionNotiWindow/Storage/StorageText"));
            // The login buttons stay hidden until the notice is closed.
            Assert.Null(Find("GuestLoginButton"));
            Find("AndroidPermissionNotiWindow").SendMessage("OnClose");

            RunUntil(() => Find("GuestLoginButton") != null);
            Assert.NotNull(Find("GoogleLoginButton"));
            Find("GuestLoginButton").SendMessage("OnClick");
            RunUntil(() => Engine.LoadedScene == (int)ESceneIndex.GAME_LOBBY);

            Assert.Equal(7001u, UserDataManager.UserData.GetUserIndex());
            Assert.Equal("Guest7001", UserDataManager.UserData.GetID());
            Assert.Equal(3, UserDataManager.UserData.GetLevel());
            Assert.Equal((int)PlatformLoginType.GUEST, UserDataManager.UserData.GetPlatformLoginType());
        }

        [Fact]
        public void ThePermissionNoticeOpenedWithoutACallbackStillCloses()
        {
            // With no server and no replies, the notice is activated directly with no close
            // callback set, and OnClose must still hide it.
            Engine.LoadScene((int)ESceneIndex.GAME_TITLE);
            Engine.Frame();
            GameObject _notice = Engine.RootObjects().Find(r => r.name == "AndroidPermissionNotiWindow");
            _notice.SetActive(true);
            _notice.SendMessage("OnClose");
            Assert.False(_notice.activeSelf);
        }

        [Fact]
        public void NewerMajorVersionAsksToUpdateOkOpensTheStoreAndXQuits()
        {
            // 1.3.0 counts as a newer major version: OK opens the store URL without quitting, and
            // X quits.
            WriteTitleReplies("1.3.0", 0);
            OpenTitle();

            RunUntil(() => Find("AppVersionWarningWindow") != null);
            Assert.Equal(AppPatchTextData.GetLocalText(26), LabelText("AppVersionWarningWindow/Text"));
            Find("AppVersionWarningWindow").SendMessage("OnClickOk");
            Assert.Equal(new[] { "https://store.test/app" }, Engine.OpenedUrls);
            Assert.False(Engine.QuitRequested);

            Find("AppVersionWarningWindow").SendMessage("OnClickX");
            Assert.True(Engine.QuitRequested);
        }

        [Fact]
        public void NewerRevisionAsksAndXGoesOnToTheLogin()
        {
            // 1.2.9 is only a newer revision: X closes the warning and the title goes on to the
            // permission notice, with no URL opened and no quit.
            WriteTitleReplies("1.2.9", 0);
            OpenTitle();

            RunUntil(() => Find("AppVersionWarningWindow") != null);
            Find("AppVersionWarningWindow").SendMessage("OnClickX");
            Assert.Null(Find("AppVersionWarningWindow"));

            RunUntil(() => Find("AndroidPermissionNotiWindow") != null);
            Assert.False(Engine.QuitRequested);
            Assert.Empty(Engine.OpenedUrls);
        }

        [Fact]
        public void FullMaintenanceShowsTheAnnouncementAndOkQuits()
        {
            // The full-maintenance flag stops the title at a message box with the first
            // announcement entry, and OK quits.
            WriteTitleReplies(Application.version, (int)MaintenanceElement.ME_ALL_MAINTENANCE);
            OpenTitle();

            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal("점검 중", LabelText("MessageBox/Text"));
            Find("MessageBox").SendMessage("OnClickOk");
            Assert.True(Engine.QuitRequested);
        }

        [Fact]
        public void RefusedSignInShowsThePlatformErrorAndOkQuits()
        {
            WriteTitleReplies(Application.version, 0);
            OpenTitle();
            RunUntil(() => Find("AndroidPermissionNotiWindow") != null);
            Find("AndroidPermissionNotiWindow").SendMessage("OnClose");
            RunUntil(() => Find("GoogleLoginButton") != null);

            // This sign-in is refused with login code 600. The message starts with local text 7
            // and the platform error line, and OK quits without leaving the title scene.
            Find("GoogleLoginButton").SendMessage("OnClick");
            RunUntil(() => Find("MessageBox") != null);
            Assert.StartsWith(AppPatchTextData.GetLocalText(7) + "\n PMANG ERR\n Login CODE : 600", LabelText("MessageBox/Text"));
            Find("MessageBox").SendMessage("OnClickOk");
            Assert.True(Engine.QuitRequested);
            Assert.Equal((int)ESceneIndex.GAME_TITLE, Engine.LoadedScene);
        }

        [Fact]
        public void ServerDownShowsTheNetworkErrorAndOkSendsTheRequestAgain()
        {
            WriteTitleReplies("1.3.0", 0);
            // Without StartServer the version request fails, so the message box shows local text
            // 5.
            Engine.LoadScene((int)ESceneIndex.GAME_TITLE);

            RunUntil(() => Find("MessageBox") != null);
            Assert.StartsWith(AppPatchTextData.GetLocalText(5), LabelText("MessageBox/Text"));
            // Starting the server before OK lets the repeated request succeed, and its 1.3.0 reply
            // then brings the update warning.
            StartServer();
            Find("MessageBox").SendMessage("OnClickOk");

            RunUntil(() => Find("AppVersionWarningWindow") != null);
        }
    }
}
