/*
 * Request and response shapes exchanged as JSON, with JsonProperty fixing each wire name.
 * ChatHelper sends AiChatMessage and AiInitiateRequest. TextTransform carries an input string with
 * a pair of string delegates and has no JSON names.
 */
using Newtonsoft.Json;

public class AiChatMessage
{
    [JsonProperty("role")]
    public string role;
    [JsonProperty("content")]
    public string content;
    [JsonProperty("style")]
    public string style;
}
public class AiInitiateRequest
{
    [JsonProperty("role")]
    public string role;
    [JsonProperty("style")]
    public string style;
}
public class PayOrderResponse
{
    [JsonProperty("order_id")]
    public string order_id;
    [JsonProperty("pay_url")]
    public string pay_url;
}

public class OrderStatusResponse
{
    [JsonProperty("order_id")]
    public string order_id;
    [JsonProperty("status")]
    public int status;
}

public class AdStatsInfo
{
    [JsonProperty("type")]
    public string type;
    [JsonProperty("ad_count")]
    public int ad_count;
    [JsonProperty("shopName")]
    public string shopName;
}

public class TextTransform
{
    public string Input { get; set; }

    public System.Func<string, string> Encode { get; set; }

    public System.Func<string, string> Decode { get; set; }
}
