/*
 * Describes the app and device as JSON: app version, package name, device id, channel and a sim
 * flag.
 */
using Newtonsoft.Json;

public class DeviceInfo
{
    [JsonProperty("app_version")] public string AppVersion;
    [JsonProperty("sim")] public bool Sim;
    [JsonProperty("pack_name")] public string PackName;
    [JsonProperty("device_id")] public string DeviceID;
    [JsonProperty("channel")] public string Channel;
}
