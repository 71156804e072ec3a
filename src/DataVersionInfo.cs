/*
 * Pairs a data string with its numeric version for JSON exchange.
 */
using System;
using Newtonsoft.Json;

public class DataVersionInfo
{
    [JsonProperty("version")] public long Version;
    [JsonProperty("data")] public string Data;
}
