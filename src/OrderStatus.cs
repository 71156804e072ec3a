/*
 * Reports a numeric status for one order id.
 */
using Newtonsoft.Json;

public class OrderStatus
{
    [JsonProperty("order_id")] public string OrderID;
    [JsonProperty("status")] public int Status;
}
