/*
 * Pairs a numeric type with a result string.
 */
using System;
using Newtonsoft.Json;

public class ResultTypeInfo
{
    [JsonProperty("type")] public int Type;
    [JsonProperty("result")] public string Result;
}
