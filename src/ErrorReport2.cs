/*
 * Bundles one error entry with its context as JSON: user id, app and OS versions, package, device
 * id, channel, network and device, plus the level, message and stack trace.
 */
using System;
using Newtonsoft.Json;

public class ErrorReport2
{
    [JsonProperty("uid")] public long Uid;
    [JsonProperty("version")] public string Version;
    [JsonProperty("os_ver")] public string OSVer;
    [JsonProperty("pack_name")] public string PackName;
    [JsonProperty("device_id")] public string DeviceID;
    [JsonProperty("channel")] public string Channel;
    [JsonProperty("network")] public string Network;
    [JsonProperty("device")] public string Device;
    [JsonProperty("level")] public string Level;
    [JsonProperty("message")] public string Message;
    [JsonProperty("stacktrace")] public string Stacktrace;
}
