/*
 * Describes who pays and how much: amount, name, phone and email.
 */
using Newtonsoft.Json;

public class PaymentPayer
{
    [JsonProperty("amount")] public int Amount;
    [JsonProperty("name")] public string Name;
    [JsonProperty("tel")] public string Tel;
    [JsonProperty("email")] public string Email;
}
