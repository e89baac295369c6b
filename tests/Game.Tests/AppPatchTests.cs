/*
 * Runs the asset bundle patch scene against a local server that serves the bundles WriteBundles
 * creates, and checks the size prompt, the progress label, the Unity cache and the failure boxes.
 * Each test writes its bundles, starts the server or leaves it down, loads APP_PATCH and answers
 * the boxes by sending OnClickOk. Cached reads a bundle's hash from the Android listing on the
 * server side and asks Caching whether that URL at that version is stored, so it reflects what the
 * patch actually downloaded.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AppPatchTests : GameTest
    {
        /// <summary>
        /// Pairs a bundle name with the byte size WriteBundles gives it.
        /// </summary>
        static KeyValuePair<string, int> Bundle(string _name, int _size)
        {
            return new KeyValuePair<string, int>(_name, _size);
        }

        string BundleURL(string _name)
        {
            // Caching looks entries up by URL and hash, so this URL is built the way the patch
            // loads each bundle from the local port.
            return "http://127.0.0.1:" + _port + "/AssetBundles/Android/" + _name;
        }

        bool Cached(string _name)
        {
            // Finds the listing line that starts with the bundle's name and a space, and takes its
            // second field as the hash. A name absent from the listing makes Find return null, and
            // Split then throws.
            string[] _line = System.Array.Find(System.IO.File.ReadAllLines(System.IO.Path.Combine(_serverData, "AssetBundles", "Android", "Android")), l => l.StartsWith(_name + " ")).Split(' ');
            return Caching.IsVersionCached(BundleURL(_name), Hash128.Parse(_line[1]));
        }

        [Fact]
        public void EmptyCacheAsksWithTheSizeThenDownloadsAndOpensTheTitle()
        {
            WriteBundles(Bundle("texttable", 500000), Bundle("uiatlas", 700000));
            StartServer();
            Engine.LoadScene((int)ESceneIndex.APP_PATCH);

            RunUntil(() => Find("AppPatchWarningBox") != null);
            // 500000 + 700000 bytes are shown as 1.20MB, with two decimals.
            Assert.Equal("1.20MB", LabelText("AppPatchWarningBox/ContentLength"));
            Assert.False(Cached("texttable"));

            // Collects every distinct text the progress label shows, in first-seen order, checked
            // once per frame until the title scene loads.
            List<string> _states = new List<string>();
            Find("AppPatchWarningBox").SendMessage("OnClickOk");
            RunUntil(() => Engine.LoadedScene == (int)ESceneIndex.GAME_TITLE, () =>
            {
                GameObject _state = Find("AppPatchScenes/DownLoadState");
                if (_state != null && !_states.Contains(_state.GetComponent<UILabel>().text))
                    _states.Add(_state.GetComponent<UILabel>().text);
            });

            Assert.True(Cached("texttable"));
            Assert.True(Cached("uiatlas"));
            // Halfway, 600000 of 1200000 bytes shows as 0.60MB and 50%. The last distinct text is
            // the full 1.20MB at 100%.
            Assert.Equal("(1.20MB / 1.20MB) Downloading 100%", _states[_states.Count - 1]);
            Assert.Contains("(0.60MB / 1.20MB) Downloading 50%", _states);
        }

        [Fact]
        public void AnOsStringWithNoApiLevelStillShowsTheDownloadOnTheGauge()
        {
            // Swaps in an OS string that has no Android API level. The finally block restores it
            // so later tests see the real value.
            string _android = SystemInfo.operatingSystem;
            SystemInfo.operatingSystem = "iPhone OS 17.0";
            try
            {
                // 1000 bytes round to 0.00MB; the gauge is still expected to reach 100%.
                WriteBundles(Bundle("texttable", 1000));
                StartServer();
                Engine.LoadScene((int)ESceneIndex.APP_PATCH);
                RunUntil(() => Find("AppPatchWarningBox") != null);
                Find("AppPatchWarningBox").SendMessage("OnClickOk");
                // Keeps the label's last text before the title scene loads.
                string _state = string.Empty;
                RunUntil(() => Engine.LoadedScene == (int)ESceneIndex.GAME_TITLE, () =>
                {
                    if (Find("AppPatchScenes/DownLoadState") != null)
                        _state = LabelText("AppPatchScenes/DownLoadState");
                });
                Assert.Equal("(0.00MB / 0.00MB) Downloading 100%", _state);
            }
            finally
            {
                SystemInfo.operatingSystem = _android;
            }
        }

        [Fact]
        public void SecondStartFindsEveryBundleCachedAndDoesNotAsk()
        {
            WriteBundles(Bundle("texttable", 1000), Bundle("sound", 2000));
            StartServer();
            Engine.LoadScene((int)ESceneIndex.APP_PATCH);
            RunUntil(() => Find("AppPatchWarningBox") != null);
            Find("AppPatchWarningBox").SendMessage("OnClickOk");
            RunUntil(() => Engine.LoadedScene == (int)ESceneIndex.GAME_TITLE);

            // A second run over the same bundles, now all cached.
            Engine.LoadScene((int)ESceneIndex.APP_PATCH);
            bool _asked = false;
            // One frame first, then every frame until the title is checked for the prompt. The |=
            // keeps _asked true once the prompt has been seen.
            Engine.Frame();
            RunUntil(() => Engine.LoadedScene == (int)ESceneIndex.GAME_TITLE, () => _asked |= Find("AppPatchWarningBox") != null);

            Assert.False(_asked);
        }

        [Fact]
        public void ServerDownShowsTheFailureBoxAndOkRetriesThePatch()
        {
            WriteBundles(Bundle("texttable", 1000));
            // No StartServer yet, so the patch's first request fails and shows AppPatchTextData
            // text 0.
            Engine.LoadScene((int)ESceneIndex.APP_PATCH);

            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal(AppPatchTextData.GetLocalText(0), LabelText("MessageBox/Text"));

            // The server starts before OK, so the retry reaches it. The retry closes the failure
            // box and arrives at the size prompt.
            StartServer();
            Find("MessageBox").SendMessage("OnClickOk");
            RunUntil(() => Find("AppPatchWarningBox") != null);
            Assert.Null(Find("MessageBox"));
        }

        [Fact]
        public void BundleMissingOnTheServerEndsInTheDownloadFailureBox()
        {
            WriteBundles(Bundle("texttable", 1000), Bundle("uiatlas", 1000));
            // The bundle stays in the listing but its file is gone. Its download fails while
            // texttable still downloads and is cached.
            System.IO.File.Delete(System.IO.Path.Combine(_serverData, "AssetBundles", "Android", "uiatlas"));
            StartServer();
            Engine.LoadScene((int)ESceneIndex.APP_PATCH);
            RunUntil(() => Find("AppPatchWarningBox") != null);
            Find("AppPatchWarningBox").SendMessage("OnClickOk");

            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal(AppPatchTextData.GetLocalText(17), LabelText("MessageBox/Text"));
            Assert.True(Cached("texttable"));
            // The download failure keeps the game in the patch scene instead of moving on to the
            // title.
            Assert.Equal((int)ESceneIndex.APP_PATCH, Engine.LoadedScene);
        }
    }
}
