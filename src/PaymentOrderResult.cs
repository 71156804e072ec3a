/*
 * Holds a payment order reply: result code, order id and payment URL.
 */
using Newtonsoft.Json;

public class PaymentOrderResult
{
    [JsonProperty("code")] public int Code;
    [JsonProperty("order_id")] public string OrderID;
    [JsonProperty("pay_url")] public string PayURL;
}
