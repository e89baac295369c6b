// Stand-in for the game server and the patch server: a small HTTP program on 127.0.0.1. A request for
// API "name" (/api/name) gets the JSON of its data folder's name.json, an unknown API 404; the asset
// bundles and their manifest under /AssetBundles/ are served as plain files to GET and HEAD. It keeps
// no game rules.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace GameServer
{
    public sealed class Server : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _dataFolder;

        public Server(int _port, string _dataFolder)
        {
            this._dataFolder = Path.GetFullPath(_dataFolder);
            _listener.Prefixes.Add("http://127.0.0.1:" + _port + "/");
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(Listen);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        async Task Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext _context;
                try
                {
                    _context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(_context);
                }
                catch (Exception _exception)
                {
                    Console.Error.WriteLine(_exception);
                    _context.Response.Abort();
                }
            }
        }

        void Answer(HttpListenerContext _context)
        {
            string _path = Uri.UnescapeDataString(_context.Request.Url.AbsolutePath).TrimStart('/');
            string _file = null;
            string _contentType = "application/octet-stream";
            if (_path.StartsWith("api/"))
            {
                _file = Path.Combine(_dataFolder, _path.Substring(4) + ".json");
                _contentType = "application/json";
            }
            else if (_path.StartsWith("AssetBundles/"))
            {
                _file = Path.Combine(_dataFolder, _path);
            }

            HttpListenerResponse _response = _context.Response;
            if (_file == null || !Path.GetFullPath(_file).StartsWith(_dataFolder) || !File.Exists(_file))
            {
                _response.StatusCode = 404;
                _response.Close();
                return;
            }
            byte[] _body = File.ReadAllBytes(_file);
            _response.ContentType = _contentType;
            _response.ContentLength64 = _body.Length;
            if (_context.Request.HttpMethod == "HEAD")
                _response.Close();
            else
                _response.Close(_body, false);
        }

        public static void Main(string[] _args)
        {
            int _port = _args.Length > 0 ? int.Parse(_args[0]) : 5315;
            string _folder = _args.Length > 1 ? _args[1] : Path.Combine(AppContext.BaseDirectory, "data");
            using (Server _server = new Server(_port, _folder))
            {
                _server.Start();
                Console.WriteLine("Game server stand-in on http://127.0.0.1:" + _port + "/ serving " + _folder);
                Console.WriteLine("Press Ctrl+C to stop.");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
