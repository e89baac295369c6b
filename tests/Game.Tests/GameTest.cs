using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// A fresh engine with the Launcher's scenes, a cache of its own, and a game server stand-in on a
    /// free port with a data folder of its own.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string _folder = Path.Combine(Path.GetTempPath(), "GameTests", Guid.NewGuid().ToString("N"));
        protected readonly string _serverData;
        protected readonly int _port;
        private GameServer.Server _server;

        protected GameTest()
        {
            Engine.Reset();
            Engine.Log = TextWriter.Null;
            Engine.PersistentDataPath = Path.Combine(_folder, "persistent");
            _serverData = Path.Combine(_folder, "server");
            Directory.CreateDirectory(Path.Combine(_serverData, "AssetBundles", "Android"));

            TcpListener _probe = new TcpListener(IPAddress.Loopback, 0);
            _probe.Start();
            _port = ((IPEndPoint)_probe.LocalEndpoint).Port;
            _probe.Stop();

            string _settings = File.ReadAllText(Path.Combine(Engine.DataPath, "AppSettings.txt"));
            Engine.RegisterResource("AppSettings", new TextAsset(_settings.Replace("127.0.0.1:5315", "127.0.0.1:" + _port)));
            Launcher.Scenes.Register();
        }

        /// <summary>Writes the bundles, each of the given size, and the manifest that lists them.</summary>
        protected void WriteBundles(params KeyValuePair<string, int>[] _bundles)
        {
            string _bundleFolder = Path.Combine(_serverData, "AssetBundles", "Android");
            List<string> _manifest = new List<string>();
            foreach (KeyValuePair<string, int> _bundle in _bundles)
            {
                File.WriteAllBytes(Path.Combine(_bundleFolder, _bundle.Key), new byte[_bundle.Value]);
                _manifest.Add(_bundle.Key + " " + Guid.NewGuid().ToString("N"));
            }
            File.WriteAllLines(Path.Combine(_bundleFolder, "Android"), _manifest);
        }

        /// <summary>Writes the server's reply to API name.</summary>
        protected void WriteApi(string _name, string _json)
        {
            File.WriteAllText(Path.Combine(_serverData, _name + ".json"), _json);
        }

        protected void StartServer()
        {
            // The lobby asks for the spin-off progress on entry: unless the test says otherwise, no
            // chapter played.
            if (!File.Exists(Path.Combine(_serverData, "userCampaignSpinoffData.json")))
                WriteApi("userCampaignSpinoffData", "{\"result\":0}");
            // The battle ready screen asks for the saved decks: unless the test says otherwise, none.
            if (!File.Exists(Path.Combine(_serverData, "selectSavedUserDeckList.json")))
                WriteApi("selectSavedUserDeckList", "{\"result\":0}");
            _server = new GameServer.Server(_port, _serverData);
            _server.Start();
        }

        /// <summary>Runs frames until the condition holds; fails after ten seconds.</summary>
        protected void RunUntil(Func<bool> _condition, Action _eachFrame = null)
        {
            DateTime _end = DateTime.Now.AddSeconds(10);
            while (!_condition())
            {
                Assert.True(DateTime.Now < _end, "condition not reached by frame " + Engine.FrameCount);
                Engine.Frame();
                _eachFrame?.Invoke();
                System.Threading.Thread.Sleep(1);
            }
        }

        protected static GameObject Find(string _name)
        {
            return GameObject.Find(_name);
        }

        protected static string LabelText(string _path)
        {
            return GameObject.Find(_path).GetComponent<UILabel>().text;
        }

        public virtual void Dispose()
        {
            _server?.Dispose();
            Engine.Reset();
            try
            {
                Directory.Delete(_folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
