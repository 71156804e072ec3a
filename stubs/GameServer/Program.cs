// Stand-in for the game's server (not the real server): HTTP and WebSocket on 127.0.0.1, files from res/.
using System.Net;
using System.Net.WebSockets;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer;

public static class Program
{
    static string res;
    static readonly Api api = new Api();
    static readonly List<JObject> requests = new List<JObject>();
    // Set once the listener has started: a client that connects while HttpListener.Start() runs can kill it.
    public static readonly ManualResetEventSlim Listening = new ManualResetEventSlim();

    /// <summary>Usage: GameServer [port=5080] [res folder, default: the nearest "res" found walking up]
    /// [state file: where the players are kept between runs; without it they live in memory only].</summary>
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
        res = args.Length > 1 ? Path.GetFullPath(args[1]) : FindRes(Directory.GetCurrentDirectory()) ?? FindRes(AppContext.BaseDirectory);
        if (res == null || !Directory.Exists(res))
        {
            Console.Error.WriteLine("res folder not found: give it as the second argument");
            Environment.Exit(1);
        }
        api.StateFile = args.Length > 2 ? Path.GetFullPath(args[2]) : null;
        api.LoadState();
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Listening.Set();
        Console.WriteLine($"GameServer listening on http://127.0.0.1:{port}/ (res: {res})");
        while (true)
        {
            var ctx = listener.GetContext();
            Task.Run(() => Handle(ctx));
        }
    }

    static string FindRes(string dir)
    {
        for (; dir != null; dir = Path.GetDirectoryName(dir))
        {
            if (Directory.Exists(Path.Combine(dir, "res", "config"))) return Path.Combine(dir, "res");
        }
        return null;
    }

    static async Task Handle(HttpListenerContext ctx)
    {
        var req = ctx.Request;
        string raw = req.RawUrl ?? "/";
        int q = raw.IndexOf('?');
        string path = Uri.UnescapeDataString(q < 0 ? raw : raw.Substring(0, q));
        while (path.Contains("//")) path = path.Replace("//", "/");
        try
        {
            if (req.IsWebSocketRequest && path.StartsWith("/ws"))
            {
                await HandleSocket(ctx);
                return;
            }
            if (req.HttpMethod == "POST")
            {
                string text = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                JToken body = ParseBody(text);
                if (path.StartsWith("/api/"))
                {
                    string apiPath = path.Substring(5);
                    string token = req.Headers["x-token"];
                    Api.Reply reply;
                    lock (api)
                    {
                        reply = api.Call(apiPath, body, token, req.Url.Authority);
                        api.SaveState();
                    }
                    Record("POST", apiPath, reply.Device, body, reply.Code);
                    WriteJson(ctx, JsonConvert.SerializeObject(new { code = reply.Code, msg = reply.Msg, data = reply.Data }));
                    return;
                }
                if (path == "/test/markPaid")
                {
                    // A test's own call: {order_id, status?} (status 2 = paid by default).
                    bool found;
                    lock (api) found = api.SetOrderStatus((string)body?["order_id"], (int?)body?["status"] ?? 2);
                    WriteJson(ctx, JsonConvert.SerializeObject(new { code = found ? 0 : 404, msg = found ? "ok" : "unknown order" }));
                    return;
                }
            }
            else if (req.HttpMethod == "GET")
            {
                if (path == "/requests")
                {
                    string only = req.QueryString["path"];
                    lock (requests) WriteJson(ctx, JsonConvert.SerializeObject(requests.Where(r => only == null || (string)r["path"] == only), Formatting.Indented));
                    return;
                }
                if (path == "/")
                {
                    // Also the client's connectivity check (NetChecker).
                    Write(ctx, 200, "text/plain", Encoding.UTF8.GetBytes("game server stand-in"));
                    return;
                }
                Record("GET", path.TrimStart('/'), null, null, 0);
                if (path.StartsWith("/config/"))
                {
                    WriteJson(ctx, MergedConfig());
                    return;
                }
                if (path.StartsWith("/pay/"))
                {
                    string id = path.Substring(5);
                    lock (api) Write(ctx, 200, "text/html", Encoding.UTF8.GetBytes($"<html><body>Pay page of order {id}: {api.OrderStatusText(id)}</body></html>"));
                    return;
                }
                string file = Path.GetFullPath(Path.Combine(res, "cdn", path.TrimStart('/')));
                if (file.StartsWith(Path.Combine(res, "cdn")) && File.Exists(file))
                {
                    Write(ctx, 200, ContentType(file), File.ReadAllBytes(file));
                    return;
                }
            }
            Write(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
        }
        catch (Exception e)
        {
            Console.Error.WriteLine($"{path}: {e}");
            try { Write(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message)); } catch { }
        }
    }

    static JToken ParseBody(string text)
    {
        if (string.IsNullOrWhiteSpace(text)) return null;
        try { return JToken.Parse(text); }
        catch (JsonException) { return new JValue(text); }
    }

    /// <summary>The config set the client downloads: every res/config/NAME.json under its NAME key.</summary>
    static string MergedConfig()
    {
        var all = new JObject();
        foreach (var f in Directory.GetFiles(Path.Combine(res, "config"), "*.json").OrderBy(f => f))
        {
            all[Path.GetFileNameWithoutExtension(f)] = JToken.Parse(File.ReadAllText(f));
        }
        // GAME_WEBPAY=1: no purchase is sent to the store (PayRate 0), so gift-side purchases pay on the web.
        if (Environment.GetEnvironmentVariable("GAME_WEBPAY") == "1" && all["Common"] is JObject common) common["PayRate"] = 0;
        return all.ToString(Formatting.None);
    }

    static async Task HandleSocket(HttpListenerContext ctx)
    {
        var ws = (await ctx.AcceptWebSocketAsync(null)).WebSocket;
        var buffer = new byte[8192];
        string device = null;
        while (ws.State == WebSocketState.Open)
        {
            var ms = new MemoryStream();
            WebSocketReceiveResult r;
            do
            {
                r = await ws.ReceiveAsync(buffer, CancellationToken.None);
                if (r.MessageType == WebSocketMessageType.Close)
                {
                    await ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                    return;
                }
                ms.Write(buffer, 0, r.Count);
            } while (!r.EndOfMessage);

            JToken msg = ParseBody(Encoding.UTF8.GetString(ms.ToArray()));
            int cmd = (msg as JObject)?["cmd"]?.Value<int>() ?? 0;
            int code = 0;
            if (cmd == 4097)
            {
                lock (api) device = api.DeviceOfToken((string)msg["token"]);
                code = device != null ? 0 : Api.BadToken;
            }
            else if (cmd != 4098)
            {
                code = 404;
            }
            Record("WS", "ws/" + cmd, device, msg, code);
            string reply = JsonConvert.SerializeObject(new { cmd, code, msg = code == 0 ? "ok" : "error", time = DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
            await ws.SendAsync(Encoding.UTF8.GetBytes(reply), WebSocketMessageType.Text, true, CancellationToken.None);
        }
    }

    static void Record(string method, string path, string device, JToken body, int code)
    {
        lock (requests)
        {
            requests.Add(new JObject
            {
                ["id"] = requests.Count + 1,
                ["time"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                ["method"] = method,
                ["path"] = path,
                ["device"] = device,
                ["body"] = body,
                ["code"] = code,
            });
        }
    }

    static string ContentType(string file) => Path.GetExtension(file).ToLowerInvariant() switch
    {
        ".json" => "application/json",
        ".png" => "image/png",
        ".jpg" => "image/jpeg",
        ".mp4" => "video/mp4",
        _ => "application/octet-stream",
    };

    static void WriteJson(HttpListenerContext ctx, string json) => Write(ctx, 200, "application/json;charset=utf-8", Encoding.UTF8.GetBytes(json));

    static void Write(HttpListenerContext ctx, int status, string type, byte[] bytes)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = type;
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        ctx.Response.Close();
    }
}
