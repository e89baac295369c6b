using System.IO;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// A test that starts in the lobby after a guest login through the title, with the server
    /// stand-in's shipped replies and the address list pointed at the test's server.
    /// </summary>
    public abstract class LobbyLoginTest : GameTest
    {
        protected LobbyLoginTest()
        {
            DirectoryInfo _repo = new DirectoryInfo(Engine.DataPath);
            while (!Directory.Exists(Path.Combine(_repo.FullName, "stubs", "GameServer", "data")))
                _repo = _repo.Parent;
            foreach (string _file in Directory.GetFiles(Path.Combine(_repo.FullName, "stubs", "GameServer", "data"), "*.json"))
                File.Copy(_file, Path.Combine(_serverData, Path.GetFileName(_file)));
            WriteApi("selectVersion", "{\"result\":0,\"maintenance_element\":0,\"server_version\":\"" + Application.version + "\"}");
            WriteApi("selectIpList", "{\"result\":0,\"ip_list\":[{\"ip\":\"127.0.0.1\",\"port\":" + _port + "}]}");
        }

        protected void LoginToLobby()
        {
            StartServer();
            Engine.LoadScene((int)ESceneIndex.GAME_TITLE);
            RunUntil(() => Find("AndroidPermissionNotiWindow") != null);
            Find("AndroidPermissionNotiWindow").SendMessage("OnClose");
            RunUntil(() => Find("GuestLoginButton") != null);
            Find("GuestLoginButton").SendMessage("OnClick");
            RunUntil(() => Engine.LoadedScene == (int)ESceneIndex.GAME_LOBBY);
        }

        protected static void Tap(string _name, string _method)
        {
            Find(_name).SendMessage(_method);
        }
    }
}
