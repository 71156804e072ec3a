/*
 * Sends client log messages to the server's event/cliDebugLog endpoint and suppresses repeats. The
 * public entry points lead into Send or its two sibling methods. Each checks a shared enable flag,
 * builds a time-bucket key and an MD5 digest of message plus stack trace, and records the pair in
 * _sentDebug, so the same text is posted only once per bucket. SendError then fills an
 * ErrorReport2 with device, app and login details and posts it. LoginKit sets the flag through
 * Init with the server's DebugLog value after login, and three other setters write the same flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public static class LogReporter
{
    public static void ReportError(string error, string stackTrace = "")
    {
        Send("qh4FEFFQ78lFkK7/F1ujf49z4w6pLqFnsHVbENQ1Rzs=", error, stackTrace, "SzzjNSNuk60+YtpB6RtAl6fweg7w68B7fJ5g3PTe9RA=");
    }

    /// <summary>
    /// Uses level "debug" with the default attribution, so it shares Send's per-minute
    /// deduplication.
    /// </summary>
    public static void SendDebugToServer(string error, string stackTrace = "")
    {
        Send("debug", error, stackTrace, "organic");
    }

    private static void SendError(string level, string error, string stackTrace, string attribution,
        UnityEngine.Events.UnityAction<bool> callback = null)
    {
        // Uid falls back to -1 when LoginKit has no login result yet, so reports made before login
        // still go out.
        ErrorReport2 requestData = new ErrorReport2
        {
            Channel = attribution,
            Uid = PrivoVel.NetKit.LoginKit.Instance.CurrentLoginResult?.Uid ?? -1L,
            Device = SystemInfo.deviceModel,
            OSVer = SystemInfo.operatingSystem,
            Network = GetNetworkType(),
            DeviceID = DeviceIdentity.GetDeviceID("TestUser001"),
            PackName = Application.identifier,
            Version = Application.version,
            Level = level,
            Message = error,
            Stacktrace = stackTrace
        };
        // The optional callback receives only the response's IsSuccess.
        PrivoVel.NetKit.NetKit.Instance.Post<ErrorReport2>("event/cliDebugLog", requestData,
            (ApiResponse2<ErrorReport2> r) => { callback?.Invoke(r.IsSuccess); }, false, true, null);
    }

    private static string GetNetworkType()
    {
        // Maps Unity's reachability enum to a readable label; it reports the kind of route
        // available, not whether the server answers.
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaCarrierDataNetwork: return "Mobile Data";
            case NetworkReachability.ReachableViaLocalAreaNetwork: return "Wi-Fi";
            default: return "Not Connected";
        }
    }

    public static void Send(string level, string message, string stackTrace, string attribution = "organic")
    {
        if (!_isErrorLoggingEnabled) return;
        // One key covers a single clock minute: the same message logged at 10:15:05 and 10:15:50
        // is sent once, then again from 10:16:00.
        string timeKey = DateTime.Now.ToString("yyyy_MM_dd_HH_mm");
        // The digest covers the concatenation, so message "ab" with trace "c" and message "a" with
        // trace "bc" count as the same report.
        string digest = Md5Hasher.GetStringMD5(message + stackTrace);

        // Buckets are created on first use in the dictionary shared by all three Send variants; a
        // key only matches calls that format the same time string.
        if (!_sentDebug.ContainsKey(timeKey))
            _sentDebug.Add(timeKey, new Dictionary<string, bool>());

        if (_sentDebug[timeKey].ContainsKey(digest))
            return;

        // The digest is recorded before posting, so a failed post is not retried within that
        // bucket.
        _sentDebug[timeKey].Add(digest, true);
        SendError(level, message, stackTrace, attribution);
    }

    /// <summary>
    /// Maps a time-bucket key to the digests already sent in it; the bool is always true and only
    /// key presence matters.
    /// </summary>
    private static readonly Dictionary<string, Dictionary<string, bool>> _sentDebug =
        new Dictionary<string, Dictionary<string, bool>>();

    /// <summary>
    /// Starts true, so reports are sent before login supplies the server's setting.
    /// </summary>
    private static bool _isErrorLoggingEnabled = true;

    /// <summary>
    /// Called by LoginKit after login; SetErrorLogging, SetErrorLoggingState and
    /// SetErrorLoggingFlag write the same field.
    /// </summary>
    public static void Init(bool isErrorLoggingEnabled)
    {
        _isErrorLoggingEnabled = isErrorLoggingEnabled;
    }

    public static void SetErrorLogging(bool isErrorLoggingEnabled)
    {
        _isErrorLoggingEnabled = isErrorLoggingEnabled;
    }

    public static void SendUniqueLog(string level, string message, string stackTrace, string attribution = "organic")
    {
        if (!_isErrorLoggingEnabled) return;
        DateTime now = DateTime.Now;
        // Same flow as Send except for this format string, whose granularity decides how often a
        // repeated message can be resent.
        string timeKey = now.ToString("TnP/zM1OXEQ+yQ9Epo5TKX/k/i0sINGXG1fyS3AJgdQ=");
        string digest = Md5Hasher.GetStringMD5(message + stackTrace);

        if (!_sentDebug.ContainsKey(timeKey))
            _sentDebug.Add(timeKey, new Dictionary<string, bool>());

        if (_sentDebug[timeKey].ContainsKey(digest))
            return;

        _sentDebug[timeKey].Add(digest, true);
        SendError(level, message, stackTrace, attribution);
    }
    public static void SendUniqueLogTimed(string level, string message, string stackTrace, string attribution = "organic")
    {
        if (!_isErrorLoggingEnabled) return;
        DateTime now = DateTime.Now;
        // Identical to SendUniqueLog apart from the bucket format string.
        string timeKey = now.ToString("K1VgFdxCGRjatjU/+ZEF3R6fSw6EWb1Even3qA5Y4Tw=");
        string digest = Md5Hasher.GetStringMD5(message + stackTrace);

        if (!_sentDebug.ContainsKey(timeKey))
            _sentDebug.Add(timeKey, new Dictionary<string, bool>());

        if (_sentDebug[timeKey].ContainsKey(digest))
            return;

        _sentDebug[timeKey].Add(digest, true);
        SendError(level, message, stackTrace, attribution);
    }

    public static void SetErrorLoggingState(bool isErrorLoggingEnabled)
    {
        _isErrorLoggingEnabled = isErrorLoggingEnabled;
    }

    public static void SetErrorLoggingFlag(bool isErrorLoggingEnabled)
    {
        _isErrorLoggingEnabled = isErrorLoggingEnabled;
    }

    public static void ReportClientError(string error, string stackTrace = "")
    {
        Send("c7Tad21cIN81z0dUX36VNMRo47s4SmB8Z7iEDre5YGw=", error, stackTrace, "yvh1ZmYfOpRZLrobeCcdIMqnL3URVBApVF0PtNcSKHs=");
    }
}
