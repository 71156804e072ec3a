/*
 * Records how many times a given link was used.
 */
using Newtonsoft.Json;

public class LinkUsageData
{
    [JsonProperty("times")] public int Times;
    [JsonProperty("link")] public string Link;
}
