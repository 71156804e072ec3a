/*
 * Pairs a link string with its type for JSON exchange.
 */
using System;
using Newtonsoft.Json;

public class LinkInfo2
{
    [JsonProperty("type")] public string Type;
    [JsonProperty("link")] public string Link;
}
