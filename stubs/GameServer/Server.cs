// Stand-in for the game's HTTP server: listens on 127.0.0.1 and answers GET /car/interface.do?cmd=... from GameState.
// Its state is kept in GameServer.json in the save folder (GAME_DATA_DIR, else ./save), so one save folder is one
// device on one server; its date is GAME_SERVER_DATE (yyyy-MM-dd) when set, else today.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    /// The stand-in for the game's HTTP server.
    public sealed class Server : IDisposable
    {
        const string Path = "/car/interface.do";

        readonly HttpListener listener;
        readonly Thread thread;
        readonly GameState state;

        public string Url { get; private set; }

        Server(HttpListener listener, int port, GameState state)
        {
            this.listener = listener;
            this.state = state;
            Url = "http://127.0.0.1:" + port + Path + "?";
            thread = new Thread(Loop);
            thread.IsBackground = true;
            thread.Name = "GameServer";
            thread.Start();
        }

        /// Listens on http://127.0.0.1:<free port>/ on a background thread.
        public static Server Start()
        {
            string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
            if (string.IsNullOrEmpty(dir)) dir = System.IO.Path.Combine(Directory.GetCurrentDirectory(), "save");
            Directory.CreateDirectory(dir);
            GameState state = new GameState(System.IO.Path.Combine(dir, "GameServer.json"));
            for (int attempt = 0; ; attempt++)
            {
                int port = FreePort();
                HttpListener l = new HttpListener();
                l.Prefixes.Add("http://127.0.0.1:" + port + "/");
                try
                {
                    l.Start();
                    return new Server(l, port, state);
                }
                catch (HttpListenerException)
                {
                    l.Close();
                    if (attempt >= 10) throw;
                }
            }
        }

        static int FreePort()
        {
            TcpListener t = new TcpListener(IPAddress.Loopback, 0);
            t.Start();
            int port = ((IPEndPoint)t.LocalEndpoint).Port;
            t.Stop();
            return port;
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                try { Handle(ctx); }
                catch (Exception e) { Console.Error.WriteLine("GameServer: " + e.Message); }
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            string raw = ctx.Request.RawUrl ?? "";
            int q = raw.IndexOf('?');
            string path = q < 0 ? raw : raw.Substring(0, q);
            HttpListenerResponse res = ctx.Response;
            if (path != Path)
            {
                res.StatusCode = 404;
                res.Close();
                return;
            }
            string body;
            lock (state)
            {
                body = state.Answer(ParseQuery(q < 0 ? "" : raw.Substring(q + 1)), Today());
                state.Save();
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            res.ContentType = "application/json; charset=utf-8";
            res.ContentLength64 = bytes.Length;
            res.OutputStream.Write(bytes, 0, bytes.Length);
            res.Close();
        }

        static DateTime Today()
        {
            DateTime d;
            return DateTime.TryParseExact(Environment.GetEnvironmentVariable("GAME_SERVER_DATE"), "yyyy-MM-dd",
                CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.Today;
        }

        static Dictionary<string, string> ParseQuery(string query)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            foreach (string part in query.Split('&'))
            {
                if (part.Length == 0) continue;
                int eq = part.IndexOf('=');
                string key = Unescape(eq < 0 ? part : part.Substring(0, eq));
                string value = eq < 0 ? "" : Unescape(part.Substring(eq + 1));
                p[key] = value;
            }
            return p;
        }

        static string Unescape(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }
    }
}
