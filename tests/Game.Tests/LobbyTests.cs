/*
 * Checks the lobby's entrance and window handling by loading the lobby scene with a chosen default
 * window and stepping frames. Positions are the local positions of named panels, compared against
 * where they start off screen and where they settle; RunSeconds turns a time span into frames. The
 * window-stack test opens windows by message and by activating entries of the creator's main
 * window list, then closes them in turn and checks that the lobby comes back.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LobbyTests : GameTest
    {
        static Vector3 Position(string _path)
        {
            return Find(_path).transform.localPosition;
        }

        void EnterLobby(LobbyWindowType _window)
        {
            // Set before the scene loads, so the lobby starts with it.
            LobbyDefaultWindow.SetDefaultWindow(_window);
            Engine.LoadScene((int)ESceneIndex.GAME_LOBBY);
            Engine.Frame();
        }

        void RunSeconds(float _seconds)
        {
            // One frame more than the truncated number of whole steps in the span, so the span is
            // always covered.
            for (int i = 0; i < (int)(_seconds / Engine.FrameStep) + 1; ++i)
                Engine.Frame();
        }

        [Fact]
        public void NormalEntryActivatesTheListThenSlidesThePanelsInAndTellsTheTitleBar()
        {
            EnterLobby(LobbyWindowType.LWT_NONE);
            // Before the first frame, the panels sit at their starting places off screen.
            Assert.Equal(new Vector3(0f, 460f, 0f), Position("LobbyUI/TopBlind"));
            Assert.Equal(new Vector3(-860f, 0f, 0f), Position("LobbyUI/LeftBlind"));
            Assert.Equal(new Vector3(0f, 520f, 0f), Position("MainInfo"));

            Engine.Frame();
            // The notice appears a frame later, before the panels finish. After 0.6 s the top
            // blind is between its start and its place.
            Assert.NotNull(Find("LobbyUI/Notice"));
            RunSeconds(0.6f);
            Assert.InRange(Position("LobbyUI/TopBlind").y, 261f, 459f);

            RunSeconds(0.3f);
            Assert.Equal(new Vector3(0f, 260f, 0f), Position("LobbyUI/TopBlind"));
            Assert.Equal(new Vector3(560f, 0f, 0f), Position("LobbyUI/RightBlind"));
            Assert.Equal(new Vector3(0f, -300f, 0f), Position("LobbyUI/BottomBlind"));
            Assert.Equal(new Vector3(0f, 320f, 0f), Position("MainInfo"));

            // An empty place in a blind's list leaves the other panels their own places.
            Transform _panel = new GameObject("Panel").transform;
            _panel.localPosition = new Vector3(0f, 100f, 0f);
            LobbyCreator _creator = new GameObject("Creator").AddComponent<LobbyCreator>();
            _creator._transformTopBlind = new Transform[] { null, _panel };
            _creator._topStartPos = new Vector3(0f, 200f, 0f);
            Engine.Frame();
            Assert.Equal(new Vector3(0f, 300f, 0f), _panel.localPosition);
            RunSeconds(1f);
            Assert.Equal(new Vector3(0f, 100f, 0f), _panel.localPosition);
        }

        [Fact]
        public void RequestedWindowOpensAtOnceWithThePanelsInPlaceAndTheRequestReset()
        {
            EnterLobby(LobbyWindowType.LWT_SOLO_DUEL_HISTORY);
            Engine.Frame();

            Assert.NotNull(Find("SoloDuelHistoryWindow"));
            Assert.Null(Find("SpecialModeWindow"));
            Assert.Equal(new Vector3(0f, 260f, 0f), Position("LobbyUI/TopBlind"));
            Assert.Equal(new Vector3(0f, 320f, 0f), Position("MainInfo"));
            Assert.Equal(LobbyWindowType.LWT_NONE, LobbyDefaultWindow.GetDefaultWindow());
            Assert.Null(Find("LobbyUI/Notice"));
        }

        [Fact]
        public void WindowStackHidesTheLobbyMovesTheLowerWindowOutAndBringsEverythingBack()
        {
            EnterLobby(LobbyWindowType.LWT_NONE);
            RunSeconds(1f);

            Find("LobbyUI/BottomBlind/SpecialModeButton").SendMessage("OnClick");
            GameObject _special = Find("SpecialModeWindow");
            // The window starts at zero scale and reaches full size after 0.6 s, by which time the
            // lobby UI is hidden.
            Assert.Equal(Vector3.zero, _special.transform.localScale);
            Assert.NotNull(Find("MainInfo/BackButton"));
            RunSeconds(0.6f);
            Assert.Null(Find("LobbyUI"));
            Assert.Equal(Vector3.one, _special.transform.localScale);

            // Activating the second main window hides the first one's contents. Closing it shows
            // them again while the lobby stays hidden.
            Find("LobbyCreator").GetComponent<LobbyCreator>()._objectMainWindowList[1].SetActive(true);
            Assert.Null(Find("SpecialModeWindow/Contents"));
            Assert.Equal(Vector3.one, Find("SoloDuelHistoryWindow").transform.localScale);

            Find("SoloDuelHistoryWindow").SendMessage("OnClose");
            Assert.NotNull(Find("SpecialModeWindow/Contents"));
            Assert.Null(Find("LobbyUI"));

            _special.SendMessage("OnClose");
            Assert.NotNull(Find("LobbyUI"));
            Assert.Null(Find("MainInfo/BackButton"));
            // Closing the last window brings the lobby back, sliding in from its start, and it is
            // in place after 0.4 s.
            Assert.InRange(Position("LobbyUI/TopBlind").y, 400f, 460f);
            RunSeconds(0.4f);
            Assert.Equal(new Vector3(0f, 260f, 0f), Position("LobbyUI/TopBlind"));

            // A second window opened and closed while the first one is still coming in leaves the
            // first one's show going on.
            Find("LobbyUI/BottomBlind/SpecialModeButton").SendMessage("OnClick");
            Find("LobbyCreator").GetComponent<LobbyCreator>()._objectMainWindowList[1].SetActive(true);
            Find("SoloDuelHistoryWindow").SendMessage("OnClose");
            RunSeconds(0.6f);
            Assert.Null(Find("LobbyUI"));
            Assert.Equal(Vector3.one, _special.transform.localScale);
        }

        [Fact]
        public void RotatorTurnsItsObjectByItsSpeedEachSecond()
        {
            EnterLobby(LobbyWindowType.LWT_NONE);
            // 29 frames here plus the one in EnterLobby make 30.
            for (int i = 1; i < 30; ++i)
                Engine.Frame();

            // 30 frames of 1/30 s at 30 degrees a second turn it 30 degrees about z.
            Quaternion _rotation = Find("LobbyEffect").transform.localRotation;
            // A turn of 30 degrees about z gives a quaternion with z = sin 15° and w = cos 15°,
            // half the angle, checked to three places.
            Assert.Equal(Mathf.Sin(15f * Mathf.Deg2Rad), _rotation.z, 3);
            Assert.Equal(Mathf.Cos(15f * Mathf.Deg2Rad), _rotation.w, 3);
        }
    }
}
