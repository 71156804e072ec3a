using System;

/// <summary>
/// 服务器时间工具类
/// </summary>
public static class ServerClock
{
    /// <summary>
    /// The offset is in seconds; it stays 0 until Init is called, so local UTC time is used until
    /// then.
    /// </summary>
    private static long _timeOffset = 0;

    // 获取当前服务器时间戳（秒）
    public static long GetServerTimeSeconds() => GetUtcTime() + _timeOffset;
    public static long PeekServerTime() => GetUtcTime() + _timeOffset;
    private static long GetUtcTime()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// 初始化时间偏移
    /// </summary>
    /// <param name="serverTime"></param>
    public static void Init(long serverTime)
    {
        // Example: if the server sends 1000 and local UTC is 990, the offset is +10, and every
        // getter adds it.
        _timeOffset = serverTime - GetUtcTime();
    }

    public static long GetCurrentServerTime() => GetUtcTime() + _timeOffset;
    public static long GetServerCurrTimestamp() => GetCurrentServerTime() * 1000;
    // Local date and time of the server clock; no '-' in it, as records are split on '-'.
    public static string GetCurrDateTime() => DateTimeOffset.FromUnixTimeSeconds(GetCurrentServerTime()).LocalDateTime.ToString("yyyy.MM.dd HH:mm:ss");
    public static long ReadServerTime() => GetUtcTime() + _timeOffset;
}
