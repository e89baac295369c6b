/*
 * Checks four small services without a lobby login: the voice table picked by the saved voice
 * setting, the announcement box's sizing and timed hiding, the analytics manager that survives
 * scene loads and starts one session, and the seeded WellRandom generator. The voice test changes
 * PlayerPrefs between lookups with no new ReGameInit, so the table is chosen at lookup time. The
 * analytics test sends Engine.Log to a writer and counts its lines to show that only one session
 * starts.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The smaller parts: character voices, announcements, analytics and the seeded random numbers.
    /// </summary>
    public class SmallPartsTests : GameTest
    {
        [Fact]
        public void VoicesComeFromTheTableOfTheVoiceSettingWithNoneSkipped()
        {
            CharacterVoiceData.ReGameInit();
            // With the default voice setting, char_archer has no files, so the list check is false
            // and GetVoiceFileNameList returns the string "none" rather than null.
            Assert.Equal(new[] { "kor_knight_01", "kor_knight_02" }, CharacterVoiceData.GetCharacterVoiceBasic("char_knight")._voiceFileNameList);
            Assert.False(CharacterVoiceData.IsVoiceFileNameList("char_archer"));
            Assert.Equal("none", CharacterVoiceData.GetVoiceFileNameList("char_archer"));

            PlayerPrefs.SetInt("GameSettingVoice", (int)VoiceType.JAPANESE);
            Assert.Equal(new[] { "jap_knight_01", "jap_knight_03" }, CharacterVoiceData.GetCharacterVoiceBasic("char_knight")._voiceFileNameList);
            // One file is picked from the list, so the test accepts either name.
            Assert.Contains(CharacterVoiceData.GetVoiceFileNameList("char_knight"), new[] { "jap_knight_01", "jap_knight_03" });
            Assert.True(CharacterVoiceData.IsVoiceFileNameList("char_archer"));
            // An unknown character key gives null, unlike a known character that has no files.
            Assert.Null(CharacterVoiceData.GetVoiceFileNameList("char_nobody"));
        }

        [Fact]
        public void AnnouncementSizesItsWindowAndGoesAfterItsLifetime()
        {
            Engine.LoadScene((int)ESceneIndex.GAME_LOBBY);
            Engine.Frame();
            // The box starts inactive, so it is found among the root objects and activated before
            // SetAnnounce is sent.
            GameObject _box = Engine.RootObjects().Find(r => r.name == "AnnounceBox");
            _box.SetActive(true);
            _box.SendMessage("SetAnnounce", new AnnounceBoxData("Maintenance\nat five", 0));
            Assert.Equal("Maintenance\nat five", LabelText("AnnounceBox/Text"));
            // Two lines of 20 add one line's height to the window.
            Assert.Equal(80, _box.GetComponent<UISprite>().height);
            // The point's x comes from widths 30, 110 and 3: -(143) * 0.5 + 15 = -71.5 + 15 =
            // -56.5.
            Assert.Equal(-(30 + 110 + 3) * 0.5f + 15f, Find("AnnounceBox/Point").transform.localPosition.x);

            // The box deactivates itself when the announcement's lifetime runs out.
            RunUntil(() => !_box.activeSelf);
            _box.SetActive(true);
            // Empty text hides the box at once, even with a lifetime of 60.
            _box.SendMessage("SetAnnounce", new AnnounceBoxData(string.Empty, 60));
            Assert.False(_box.activeSelf);
        }

        [Fact]
        public void AnalyticsSessionStartsOnceAndLivesAcrossScenes()
        {
            // Everything the engine logs goes to this writer, so the StartSession count below
            // covers all three scene loads.
            System.IO.StringWriter _log = new System.IO.StringWriter();
            Engine.Log = _log;
            Engine.LoadScene((int)ESceneIndex.APP_PATCH);
            Engine.Frame();
            GoogleAnalyticsManager _manager = GoogleAnalyticsManager.instance;
            Assert.NotNull(_manager);
            Engine.LoadScene((int)ESceneIndex.GAME_TITLE);
            Engine.Frame();
            Assert.Same(_manager, GoogleAnalyticsManager.instance);
            Assert.NotNull(Find("GAv3(Clone)"));
            // The patch scene loaded again keeps the one manager and its session.
            Engine.LoadScene((int)ESceneIndex.APP_PATCH);
            Engine.Frame();
            Engine.Frame();
            Assert.Same(_manager, GoogleAnalyticsManager.instance);
            Assert.Single(Engine.RootObjects().FindAll(r => r.name == "GoogleAnalyticsManager"));
            // A single match shows that the second load of the patch scene did not start another
            // session.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(_log.ToString(), "StartSession"));

            // A heartbeat goes out every 150 seconds.
            for (int i = 0; i < 150 / Engine.FrameStep + 2; ++i)
                Engine.Frame();
            // The loop runs two frames past 150 seconds, so the first heartbeat event is already
            // in the log.
            Assert.Contains("Event Heartbeat / Ping / 1 / 0", _log.ToString());
        }

        [Fact]
        public void SameSeedGivesTheSameSequenceAndAnotherSeedAnother()
        {
            // Two generators seeded with 20 must give identical draws in lockstep, while seed 21
            // must give a different sequence of 20.
            WellRandom _first = new WellRandom(20);
            WellRandom _second = new WellRandom(20);
            WellRandom _other = new WellRandom(21);
            int[] _sequence = new int[20];
            int[] _otherSequence = new int[20];
            for (int i = 0; i < 20; ++i)
            {
                _sequence[i] = _first.GetRandom(0, 1000);
                Assert.Equal(_sequence[i], _second.GetRandom(0, 1000));
                _otherSequence[i] = _other.GetRandom(0, 1000);
                // GetRandom(0, 1000) stays within 0 to 999, so its upper bound is exclusive.
                Assert.InRange(_sequence[i], 0, 999);
            }
            Assert.NotEqual(_sequence, _otherSequence);
            // Reseeding restarts the sequence from its first value.
            _first.SetSeed(20);
            Assert.Equal(_sequence[0], _first.GetRandom(0, 1000));
        }
    }
}
