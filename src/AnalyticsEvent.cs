/*
 * Carries one analytics event: its name, a property and a count.
 */
using Newtonsoft.Json;

public class AnalyticsEvent
{
    [JsonProperty("event")] public string Event;
    [JsonProperty("property")] public string Property;
    [JsonProperty("n")] public int Count;
}
