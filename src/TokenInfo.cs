/*
 * Holds a session token and its expiry time.
 */
using Newtonsoft.Json;

public class TokenInfo
{
    [JsonProperty("token")] public string Token;
    [JsonProperty("expires_at")] public long ExpiresAt;
}
