/*
 * Drives the lobby through typed tap lines handled by the launcher, then reads back the chat list,
 * the duel windows and the six-character store by walking the scene's transforms. Replies come
 * from the server data files, overwritten through WriteApi where a test needs other campaign
 * progress or week state. Tests wait with RunUntil for an object to appear or vanish, or run a
 * fixed number of frames when they check that something does not happen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The channel chat (job 27), the new star duel (job 28) and the six-character window (job 29),
    /// from the lobby, with the server stand-in's shipped replies: the chat reply's three messages,
    /// the login's campaign progress (next normal stage 4) and its ban lists.
    /// </summary>
    public class ChatDuelPackageTests : LobbyLoginTest
    {
        static void TypedTap(string _line)
        {
            // Fails the test when the launcher cannot act on the line, with the line itself as the
            // failure message.
            Assert.True(Launcher.Program.Tap(_line), _line);
        }

        static IEnumerable<Transform> Children(GameObject _object)
        {
            // Only direct children, in index order.
            return Enumerable.Range(0, _object.transform.childCount).Select(i => _object.transform.GetChild(i));
        }

        /// <summary>The scripts of that type on the object's children and their children.</summary>
        static IEnumerable<T> InChildren<T>(GameObject _object) where T : Component
        {
            // Depth first: a child's script comes before those beneath it, the starting object
            // itself is never checked, and each child gives at most one script of the type.
            foreach (Transform _child in Children(_object))
            {
                if (_child.GetComponent<T>() != null)
                    yield return _child.GetComponent<T>();
                foreach (T _found in InChildren<T>(_child.gameObject))
                    yield return _found;
            }
        }

        /// <summary>The chat list's rows from the top down.</summary>
        static List<string> ChatRows()
        {
            // Rows are ordered by their y position, highest first, so the result reads top down
            // whatever their child order.
            return Children(Find("ChannelChatList")).OrderByDescending(x => x.localPosition.y)
                .Select(x => x.GetComponent<ChannelGridItem>()._labelText.text).ToList();
        }

        [Fact]
        public void ChatMessageIsPreviewedAndListedInOrder()
        {
            LoginToLobby();
            // A pushed message brings up the preview showing the newest line.
            TypedTap("ChatServer Push");
            RunUntil(() => Find("ChannelChatButton") != null);
            Assert.Equal("Guest100245: Hello, channel!", LabelText("ChannelChatButton/ChatItem/Text"));

            TypedTap("ChatButton OnClick");
            // The wait ends once the bottom row, where the newest message goes, has text.
            RunUntil(() => ChatRows().Last() != string.Empty);
            // The long message goes on over the next rows; the newest is at the bottom.
            Assert.Equal(new[] { "", "", "", "Knight07: Anyone for the arena?", "Mira: Season 2 opens after stage 6, clear it f",
                "irst and the whole second season with it", "s new chapters is yours.", "Guest100245: Hello, channel!" }, ChatRows());
            // The chat window is in the preview's list: the reply that it asked for hides the preview.
            Assert.Null(Find("ChannelChatButton"));
        }

        [Fact]
        public void PreviewHidesAfterItsSecondsAndStaysOffAfterItsX()
        {
            LoginToLobby();
            TypedTap("ChatServer Push");
            RunUntil(() => Find("ChannelChatButton") != null);
            float _shown = Time.realtimeSinceStartup;
            RunUntil(() => Find("ChannelChatButton") == null);
            // The preview stays about five seconds; the range leaves room for a frame on either
            // side.
            Assert.InRange(Time.realtimeSinceStartup - _shown, 4.9f, 5.2f);

            TypedTap("ChatServer Push");
            RunUntil(() => Find("ChannelChatButton") != null);
            // After its X is tapped, a new push shows no preview during the next 60 frames.
            TypedTap("ChannelChatButton OnClickChatX");
            TypedTap("ChatServer Push");
            for (int i = 0; i < 60; ++i)
                Engine.Frame();
            Assert.Null(Find("ChannelChatButton"));
        }

        [Fact]
        public void DuelButtonIsLockedUntilItsStageIsClearedThenOpensWithTheIntroAndBans()
        {
            LoginToLobby();
            TypedTap("SpecialModeButton OnClick");
            Assert.Equal("Clear Season 1 [Normal] 2-2 to open.", LabelText("SpecialModeWindow/Contents/PvpModeMenu/NewStarDuelButton/CautionButton"));
            // The condition message lies over the button and takes the tap.
            TypedTap("NewStarDuelButton OnClick");
            for (int i = 0; i < 30; ++i)
                Engine.Frame();
            // Thirty frames pass without the duel window opening.
            Assert.Null(Find("NewStarDuelMainWindow"));

            // Campaign data with stage 6 reached replaces the login's. The special mode window is
            // then closed and reopened, so the button is built again from the new progress.
            WriteApi("userCampaignData", "{\"result\":0,\"campaign_list\":[{\"season\":0,\"level\":0,\"stage_number\":6,\"star_list\":\"3*3*3*3*3*\"}]}");
            bool _done = false;
            WebServerModule.instance.Request(new UserCampaignDataRequest(() => _done = true));
            RunUntil(() => _done);
            TypedTap("SpecialModeWindow OnClose");
            RunUntil(() => Find("SpecialModeButton") != null);
            TypedTap("SpecialModeButton OnClick");
            Assert.Null(Find("SpecialModeWindow/Contents/PvpModeMenu/NewStarDuelButton/CautionButton"));
            TypedTap("NewStarDuelButton OnClick");
            // The first opening shows the intro at full alpha, with this week's bans marked in the
            // ban widget; an empty name is an unused slot.
            RunUntil(() => Find("VirtualButton") != null);
            Assert.Equal(1f, Find("NewStarDuelNewbieWindow").GetComponent<UIPanel>().alpha);
            Assert.Equal(new[] { "Aria *", "Bastian *", "" }, InChildren<CharIcon>(Find("NewStarDuelBanCharWidget")).Select(x => x._labelName.text));

            TypedTap("VirtualButton OnClick");
            RunUntil(() => Find("NewStarDuelNewbieWindow") == null);
            TypedTap("BanListButton Open 0");
            Assert.Equal(new[] { "Aria", "Bastian", "" }, BanNames("Current"));
            Assert.Equal(new[] { "Celine", "Dorian", "Fenrir" }, BanNames("Next"));
            // Tapping the third next-week icon opens the simple card window for that character.
            TypedTap("NewStarDuelBanCharWindow/Next3/NewStarDuelBanCharIcon(Clone) OnClick");
            Assert.Equal("Fenrir **** Lv 50", LabelText("CharCardSimpleWindow/Text"));
        }

        static string[] BanNames(string _slot)
        {
            // The names in slots 1 to 3 of the Current or Next group.
            return Enumerable.Range(1, 3).Select(i => LabelText("NewStarDuelBanCharWindow/" + _slot + i + "/NewStarDuelBanCharIcon(Clone)/Name")).ToArray();
        }

        [Fact]
        public void WhileTheWeekChangesOverTheBanListsAreOneWeekOn()
        {
            // The login reply from the server data is read, and its week state is changed from 1
            // to 0 before logging in.
            string _login = System.IO.File.ReadAllText(System.IO.Path.Combine(_serverData, "platformLogin.json"));
            WriteApi("platformLogin", _login.Replace("\"new_star_duel_week_state\": 1", "\"new_star_duel_week_state\": 0"));
            LoginToLobby();
            TypedTap("SpecialModeButton OnClick");
            // The window is found among the root objects, then shown and filled by hand.
            GameObject _window = Engine.RootObjects().Find(x => x.name == "NewStarDuelBanCharWindow");
            _window.SetActive(true);
            _window.SendMessage("SetData");
            // With state 0, the current slots hold the list that the normal login shows as next,
            // and the next slots move a week further on.
            Assert.Equal(new[] { "Celine", "Dorian", "Fenrir" }, BanNames("Current"));
            Assert.Equal(new[] { "Elza", "", "" }, BanNames("Next"));
        }

        [Fact]
        public void SixCharacterPurchaseIsRefusedByBillingAndGivesNothing()
        {
            LoginToLobby();
            // Counts are taken first, to show that the refused purchase changed nothing.
            int _chars = CharInvenManager.GetInvenList().Count;
            int _jewels = UserDataManager.UserData.GetJewelry();
            TypedTap("SixDevilStarButton Open 1");
            SixDevilStarSelectButton[] _buttons = InChildren<SixDevilStarSelectButton>(Find("SixDevilStarSelectWindow")).ToArray();
            Assert.Equal(new[] { "Aria", "Bastian", "Celine", "Dorian", "Elza", "Fenrir" }, _buttons.Select(x => x._objectName.GetComponent<UILabel>().text));
            // Goods 406 is hidden: its button is disabled.
            Assert.Equal(new[] { true, true, true, true, true, false }, _buttons.Select(x => x._objectBuyButton.activeSelf));
            Assert.True(_buttons[5]._objectDisable.activeSelf);

            // The billing refusal shows text 849 and leaves the window open.
            TypedTap("BuyButton OnClick");
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal(LocalTextData.GetLocalText(849), LabelText("MessageBox/Text"));
            Assert.Equal(_chars, CharInvenManager.GetInvenList().Count);
            Assert.Equal(_jewels, UserDataManager.UserData.GetJewelry());
            Assert.Empty(PurchaseManager.Instance.GetResultGoodsItem());
            Assert.NotNull(Find("SixDevilStarSelectWindow"));
        }
    }
}
