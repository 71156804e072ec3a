/*
 * Holds the analytics event keys that may be sent, as exact static keys and dynamic prefixes.
 * Contains accepts a key that matches either kind, and TrackingService.SendEvent drops any event
 * that fails this check.
 */
using System.Linq;


public static class EventRegistry
{
    // --start
    private static bool IsDynamicEvent(string eventKey)
    {
        // A dynamic entry works as a prefix, so registering "shop_" makes "shop_buy" match. Each
        // call scans every dynamic entry.
        return DynamicEvents.Any(prefix => eventKey.StartsWith(prefix));
    }

    /// <summary>
    /// 是否存在事件
    /// </summary>
    /// <param name="eventKey"></param>
    /// <returns></returns>
    public static bool Contains(string eventKey)
    {
        return IsStaticEvent(eventKey) || IsDynamicEvent(eventKey);
    }

    private static bool IsStaticEvent(string eventKey)
    {
        return StaticEvents.Contains(eventKey);
    }

    private static readonly System.Collections.Generic.HashSet<string> StaticEvents = new System.Collections.Generic.HashSet<string>();
    private static readonly System.Collections.Generic.HashSet<string> DynamicEvents = new System.Collections.Generic.HashSet<string>();

    /// <summary>
    /// 注册静态事件，并返回Event Key
    /// </summary>
    /// <param name="eventKey"></param>
    public static string Register(string eventKey, bool isDynamic = false)
    {
        // HashSet.Add returns false on a repeat, so a duplicate only logs an error and the key is
        // still returned.
        if (!(isDynamic ? DynamicEvents : StaticEvents).Add(eventKey))
        {
            var duplicateType = isDynamic ? "动态" : "静态";
            Log2.NetKit.Error($"[Track] 重复的{duplicateType} Event 注册: {eventKey}", true);
        }
        return eventKey;
    }
    // --end
}
