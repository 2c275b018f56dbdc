// Stand-in for the game's server: the HTTP part (route table, request log, listener on 127.0.0.1 only).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// A small HTTP server on 127.0.0.1. Routes are exact paths (no query) mapped to handlers that return the body;
    /// a handler returns null for 404. The launcher's routes are in LauncherRoutes.cs; other parts add theirs in
    /// MapBaseRoutes (BaseRoutes.cs), which runs after them and may replace any of them with Map.
    /// </summary>
    public partial class HttpServer : IDisposable
    {
        readonly Dictionary<string, Func<HttpListenerRequest, byte[]>> _routes =
            new Dictionary<string, Func<HttpListenerRequest, byte[]>>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> _content_types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        HttpListener _listener;
        Thread _thread;

        public int Port { get; private set; }
        /// <summary>The repository root (the folder holding 001_Obdelor, 002_Assets, 003_Assets).</summary>
        public string RepoRoot { get; private set; }
        /// <summary>Where each request is logged; stdout by default.</summary>
        public TextWriter LogWriter = Console.Out;

        public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/"; } }

        public HttpServer(int port, string repo_root)
        {
            Port = port;
            RepoRoot = Path.GetFullPath(repo_root);
            MapLauncherRoutes();
            MapBaseRoutes();
        }

        /// <summary>Add or replace the handler of a path (e.g. "/servinfo.php"). The handler returns the body, or null for 404.</summary>
        public void Map(string path, Func<HttpListenerRequest, byte[]> handler, string content_type = "text/plain; charset=utf-8")
        {
            _routes[path] = handler;
            _content_types[path] = content_type;
        }

        public bool HasRoute(string path)
        {
            return _routes.ContainsKey(path);
        }

        partial void MapBaseRoutes();

        /// <summary>Console commands (lines read from stdin by Program); a handler returns true when it took the line.</summary>
        public event Func<string, bool> Command;

        public void RunCommand(string line)
        {
            if (Command != null)
            {
                foreach (Func<string, bool> h in Command.GetInvocationList())
                    if (h(line)) return;
            }
            Log("unknown command: " + line);
        }

        public void Start()
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            _thread = new Thread(Loop) { IsBackground = true, Name = "GameServer.Http" };
            _thread.Start();
            Log("listening on " + BaseUrl + ", repo:" + RepoRoot);
        }

        public void Stop()
        {
            if (_listener == null) return;
            try { _listener.Stop(); _listener.Close(); } catch (Exception) { }
            _listener = null;
        }

        public void Dispose()
        {
            Stop();
        }

        public void Log(string line)
        {
            TextWriter w = LogWriter;
            if (w == null) return;
            lock (w) w.WriteLine("[http] " + line);
        }

        void Loop()
        {
            while (_listener != null && _listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = _listener.GetContext();
                }
                catch (Exception)
                {
                    break;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            HttpListenerResponse resp = ctx.Response;
            string path = req.Url.AbsolutePath;
            int status = 200;
            byte[] body = null;
            try
            {
                Func<HttpListenerRequest, byte[]> handler;
                if (_routes.TryGetValue(path, out handler))
                    body = handler(req);
                if (body == null)
                {
                    status = 404;
                    body = Encoding.UTF8.GetBytes("not found: " + path);
                }
                else
                {
                    string ct;
                    if (_content_types.TryGetValue(path, out ct) && ct != null)
                        resp.ContentType = ct;
                }
            }
            catch (Exception e)
            {
                status = 500;
                body = Encoding.UTF8.GetBytes("error: " + e.Message);
                Log("error " + path + ": " + e);
            }
            Log(req.HttpMethod + " " + req.Url.PathAndQuery + " -> " + status + " (" + body.Length + " bytes)");
            try
            {
                resp.StatusCode = status;
                resp.ContentLength64 = body.Length;
                resp.OutputStream.Write(body, 0, body.Length);
                resp.OutputStream.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Finds the repository root upward from a folder (the one that holds 001_Obdelor).</summary>
        public static string FindRepoRoot(string start)
        {
            string dir = Path.GetFullPath(start);
            while (dir != null)
            {
                if (Directory.Exists(Path.Combine(dir, "001_Obdelor")) && Directory.Exists(Path.Combine(dir, "002_Assets")))
                    return dir;
                dir = Path.GetDirectoryName(dir);
            }
            return null;
        }

        public static byte[] Utf8(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }
    }
}
