/*
 * Holds the login reply: account id, session token with login, last-login and expiry times, CDN
 * address, country, registration time, invite code and flags, plus the saved play data with its
 * version and a settings string.
 */
using Newtonsoft.Json;

public class PlayerLoginData
{
    [JsonProperty("uid")] public long Uid;
    [JsonProperty("token")] public string Token;
    [JsonProperty("cdn_url")] public string CdnURL;
    [JsonProperty("country")] public string Country;
    /// <summary>
    /// This stays true when the JSON omits debug_log, because Json.NET keeps the initializer value
    /// for absent keys.
    /// </summary>
    [JsonProperty("debug_log")] public bool DebugLog = true;
    [JsonProperty("login_time")] public long LoginTime;
    [JsonProperty("last_login_time")] public long LastLoginTime;
    [JsonProperty("enwp")] public int Enwp;
    [JsonProperty("expires_at")] public long ExpiresAt;
    [JsonProperty("is_magic")] public bool IsMagic;
    [JsonProperty("invite_code")] public string InviteCode;
    [JsonProperty("new_player")] public bool NewPlayer;
    [JsonProperty("play_data")] public string PlayData;
    [JsonProperty("play_data_ver")] public long PlayDataVer;
    [JsonProperty("reg_time")] public long RegTime;
    [JsonProperty("setting")] public string Setting;
}
