// Stand-in for the game's server API (not the real server): POST /api/<path> answers with per-device state kept in memory and, when a state file is given (Program's third argument), saved to it, so a restart keeps the players.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer;

public class Api
{
    /// <summary>Answered for a missing or unknown x-token. The client has no code of its own for this:
    /// it judges expiry by expires_at and treats any nonzero code as a failed request.</summary>
    public const int BadToken = 401;
    const long TokenLife = 24 * 3600;
    const string Setting = "default";

    /// <summary>The player-data paths, by the literal strings the client sends.</summary>
    static readonly string[] DataPaths =
    {
        "user/updateData",
        "RLBbxvx+P9IU5MKMhLirOj3/zCCvXtvQ3DcudSF5X8I=", "b7F9KuYwWWP49ktqHr6xZwdBBVzhENasTq8B5EF+l4k=",
        "tald6m/jPmWGc6mMYzlwOKmbR7zOp7G7chNB+CS09hc=", "WYWyhbzBBGWAjYa2PhVfnUg3mKWSnj9ywKpf6A1LD74=",
        "Yt7TWmT3D0UOWe/9xYdlXhAaRXGrI2wSrwUPAvn+muM=", "srtFUXlB48TXW0acs2HZ8OOumTYM2w73ondcokVA0n0=",
        "EnoBC0FFhx0P/PHpwSpIOQdAl7ypXOXUiunET8qwmoU=", "bAGz2FNZQAwrleVcce+vZLDHAj3hukZAxRJhG1c0fcg=",
        "63E+qS78ukQCoGLp5xsN5TwaOMcG97aVLIFXgDdTXmE=",
    };

    /// <summary>The order status queries, by the literal strings the client sends.</summary>
    static readonly string[] OrderQueryPaths =
    {
        "shop/paMPayOrderQuery", "shop/pixPayOrderQuery",
        "0qPyJntPqbDs96v+HyVejlGpfNtjG9iNZZ5e/v0q+hw=", "APIsD006Ld+tpFWsS6aQ+MdFvPXbJ2THce87L7WziEE=",
    };

    public class Reply
    {
        public int Code;
        public string Msg = "ok";
        public object Data;
        public string Device;
    }

    class Device
    {
        public string Id;
        public long Uid;
        public long RegTime;
        public long LastLogin;
        public string Token;
        public long ExpiresAt;
        public string Data = "";
        public long Version;
        public Dictionary<string, List<string>> Replies = new Dictionary<string, List<string>>();
    }

    class Order
    {
        public string Id;
        public string Device;
        public int Status = 1; // 1 pending, 2 paid, 3 failed (PayManager.OnOrderQueried)
    }

    readonly Dictionary<string, Device> devices = new Dictionary<string, Device>();
    readonly Dictionary<string, Device> tokens = new Dictionary<string, Device>();
    readonly Dictionary<string, Order> orders = new Dictionary<string, Order>();
    long nextUid = 100000;
    int nextOrder;

    static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

    /// <summary>Where the devices and their data are kept between runs, so a restarted server still knows its players; null keeps them in memory only.</summary>
    public string StateFile;

    public void SaveState()
    {
        if (StateFile != null) File.WriteAllText(StateFile, JsonConvert.SerializeObject(new { nextUid, devices = devices.Values }));
    }

    public void LoadState()
    {
        if (StateFile == null || !File.Exists(StateFile)) return;
        var state = JObject.Parse(File.ReadAllText(StateFile));
        nextUid = (long)state["nextUid"];
        foreach (var d in state["devices"].ToObject<List<Device>>()) devices[d.Id] = d;
    }

    public string DeviceOfToken(string token) =>
        token != null && tokens.TryGetValue(token, out var d) && d.ExpiresAt > Now ? d.Id : null;

    public bool SetOrderStatus(string id, int status)
    {
        if (id == null || !orders.TryGetValue(id, out var o)) return false;
        o.Status = status;
        return true;
    }

    public string OrderStatusText(string id) =>
        orders.TryGetValue(id, out var o) ? (o.Status == 2 ? "paid" : o.Status == 3 ? "failed" : "unpaid") : "unknown order";

    /// <param name="host">host:port the client reached, used for the cdn and pay URLs.</param>
    public Reply Call(string path, JToken body, string token, string host)
    {
        if (path == "login") return Login(body, host);

        var reply = new Reply();
        string id = DeviceOfToken(token);
        if (id == null)
        {
            // event/funnelLogin and event/cliDebugLog are sent without a token; they are only recorded.
            if (path.StartsWith("event/")) return reply;
            reply.Code = BadToken;
            reply.Msg = "token invalid";
            return reply;
        }
        var dev = devices[id];
        reply.Device = id;

        if (DataPaths.Contains(path))
        {
            dev.Data = (string)body?["data"] ?? "";
            dev.Version = (long?)body?["version"] ?? dev.Version + 1;
            return reply;
        }
        if (OrderQueryPaths.Contains(path))
        {
            string orderId = (string)body?["order_id"];
            if (orderId == null || !orders.TryGetValue(orderId, out var order))
            {
                reply.Code = 404;
                reply.Msg = "unknown order";
                return reply;
            }
            reply.Data = new { order_id = order.Id, status = order.Status };
            return reply;
        }
        if (path.StartsWith("event/")) return reply; // funnelLogin, incrN, cliDebugLog, h5Clicks, h5Impressions

        switch (path)
        {
            case "tokenRefresh":
                NewToken(dev);
                reply.Data = new { token = dev.Token, expires_at = dev.ExpiresAt };
                break;
            case "settingRefresh":
                reply.Data = LoginData(dev, host, false);
                break;
            case "user/health":
            case "game/settleUp":
                break;
            case "user/userData":
                reply.Data = dev.Data;
                break;
            case "user/deltaUpdateData":
                dev.Data = Merge(dev.Data, (string)body?["data"]);
                dev.Version = (long?)body?["version"] ?? dev.Version + 1;
                break;
            case "shop/paMPayIn":
            case "shop/pixPayIn":
                var o = new Order { Id = (path == "shop/paMPayIn" ? "PAM" : "PIX") + (++nextOrder), Device = id };
                orders[o.Id] = o;
                string payUrl = $"http://{host}/pay/{o.Id}";
                reply.Data = path == "shop/paMPayIn" ? new { order_id = o.Id, pay_url = payUrl } : new { code = 0, order_id = o.Id, pay_url = payUrl };
                break;
            case "shop/applePayCreate":
                // The client's record of a store purchase: kept as an order, unpaid like the others.
                var store = new Order { Id = "APL" + (++nextOrder), Device = id };
                orders[store.Id] = store;
                reply.Data = new { order_id = store.Id, status = store.Status };
                break;
            case "shop/payOutUserInfo":
                if (new[] { "email", "first_name", "last_name" }.Any(k => string.IsNullOrWhiteSpace((string)body?[k])))
                {
                    reply.Code = 1001;
                    reply.Msg = "empty field";
                    break;
                }
                var payout = new Order { Id = "OUT" + (++nextOrder), Device = id };
                orders[payout.Id] = payout;
                reply.Data = new { order_id = payout.Id, status = payout.Status };
                break;
            case "chat/sendAiMsg":
                AddReply(dev, (string)body?["role"], $"You said: {(string)body?["content"]}");
                break;
            case "chat/initiateAi":
                AddReply(dev, (string)body?["role"], $"Hi, I am {(string)body?["role"]}. Nice to meet you!");
                break;
            case "chat/resetAiChat":
                // The body wraps the role name in one field; its name is not known here.
                var role = body is JValue v ? (string)v : body?.Children<JProperty>().Select(p => p.Value).OfType<JValue>().Select(x => x.ToString()).FirstOrDefault();
                if (role != null) dev.Replies.Remove(role);
                break;
            case "chat/checkAiReply":
                reply.Data = dev.Replies.Select(r => new
                {
                    role = r.Key,
                    list = r.Value.Select(c => new { type = 1, content = c }).ToList(),
                    status = "done",
                }).ToList();
                dev.Replies.Clear();
                break;
            default:
                reply.Code = 404;
                reply.Msg = "unknown path";
                break;
        }
        return reply;
    }

    Reply Login(JToken body, string host)
    {
        string id = (string)body?["device_id"];
        if (string.IsNullOrEmpty(id)) return new Reply { Code = 400, Msg = "device_id missing" };
        bool isNew = !devices.TryGetValue(id, out var dev);
        if (isNew)
        {
            dev = new Device { Id = id, Uid = ++nextUid, RegTime = Now, LastLogin = Now };
            devices[id] = dev;
        }
        NewToken(dev);
        var reply = new Reply { Device = id, Data = LoginData(dev, host, isNew) };
        dev.LastLogin = Now;
        return reply;
    }

    object LoginData(Device dev, string host, bool isNew) => new
    {
        uid = dev.Uid,
        token = dev.Token,
        cdn_url = $"http://{host}/",
        country = "US",
        debug_log = true,
        login_time = Now,
        last_login_time = dev.LastLogin,
        enwp = Environment.GetEnvironmentVariable("GAME_WEBPAY") == "1" ? 1 : 0, // web payment: on when the server is started with GAME_WEBPAY=1
        expires_at = dev.ExpiresAt,
        is_magic = Environment.GetEnvironmentVariable("GAME_GIFT") == "1", // the gift switch: on when the server is started with GAME_GIFT=1
        invite_code = "INV" + dev.Uid,
        new_player = isNew,
        play_data = dev.Data,
        play_data_ver = dev.Version,
        reg_time = dev.RegTime,
        setting = Setting,
    };

    void NewToken(Device dev)
    {
        dev.Token = Guid.NewGuid().ToString("N");
        dev.ExpiresAt = Now + TokenLife;
        tokens[dev.Token] = dev;
    }

    static void AddReply(Device dev, string role, string text)
    {
        role ??= "";
        if (!dev.Replies.TryGetValue(role, out var list)) dev.Replies[role] = list = new List<string>();
        list.Add(text);
    }

    /// <summary>A delta is merged key by key into the stored data when both are JSON objects; otherwise it replaces it.</summary>
    static string Merge(string data, string delta)
    {
        try
        {
            var whole = JObject.Parse(string.IsNullOrEmpty(data) ? "{}" : data);
            whole.Merge(JObject.Parse(delta), new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
            return whole.ToString(Newtonsoft.Json.Formatting.None);
        }
        catch (Exception)
        {
            return delta ?? data;
        }
    }
}
