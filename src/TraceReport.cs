/*
 * Carries one trace record as JSON: user id, app version, package, device id and channel, plus a
 * trace id, a type and a payload string.
 */
using System;
using Newtonsoft.Json;

public class TraceReport
{
    [JsonProperty("uid")] public long Uid;
    [JsonProperty("version")] public string Version;
    [JsonProperty("pack_name")] public string PackName;
    [JsonProperty("device_id")] public string DeviceID;
    [JsonProperty("channel")] public string Channel;
    [JsonProperty("trace_id")] public string TraceID;
    [JsonProperty("type")] public string Type;
    [JsonProperty("payload")] public string Payload;
}
