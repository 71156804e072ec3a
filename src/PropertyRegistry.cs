/*
 * Holds the analytics property keys that may be sent, as exact static keys and dynamic prefixes.
 * TrackingService.SendEvent drops an event whose property fails Contains, and that includes its
 * default empty property unless it is registered.
 */
using System.Linq;



public static class PropertyRegistry
{

    // --start
    private static bool IsDynamicProperty(string propertyKey)
    {
        // Dynamic entries are prefixes, so registering "lvl_" makes "lvl_12" match. The lookup
        // checks every dynamic entry in turn.
        return DynamicProperties.Any(prefix => propertyKey.StartsWith(prefix));
    }

    /// <summary>
    /// 是否存在属性
    /// </summary>
    /// <param name="propertyKey"></param>
    /// <returns></returns>
    public static bool Contains(string propertyKey)
    {
        return IsStaticProperty(propertyKey) || IsDynamicProperty(propertyKey);
    }

    private static bool IsStaticProperty(string propertyKey)
    {
        return StaticProperties.Contains(propertyKey);
    }


    //---------静态和动态分开-----------------------
    /// <summary>
    /// 注册静态属性，并返回Property Key
    /// </summary>
    /// <param name="propertyKey"></param>
    public static string Register(string propertyKey, bool isDynamic = false)
    {
        // The isDynamic flag picks the target set. A repeated key leaves that set unchanged and
        // logs an error, and the key is returned either way.
        if (!(isDynamic ? DynamicProperties : StaticProperties).Add(propertyKey))
        {
            var duplicateType = isDynamic ? "动态" : "静态";
            Log2.NetKit.Error($"[Track] 重复的{duplicateType} Property 注册: {propertyKey}", true);
        }
        return propertyKey;
    }


    private static readonly System.Collections.Generic.HashSet<string> StaticProperties = new System.Collections.Generic.HashSet<string>();
    private static readonly System.Collections.Generic.HashSet<string> DynamicProperties = new System.Collections.Generic.HashSet<string>();

    // --end

}
