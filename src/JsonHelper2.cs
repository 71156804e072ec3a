using System;
using Newtonsoft.Json;

/// <summary>
/// JSON序列化和反序列化工具类
/// 基于Newtonsoft.Json实现
/// </summary>
public static class JsonHelper2
{
    // 默认序列化设置
    private static readonly JsonSerializerSettings kee;
    
    // 格式化设置
    private static readonly JsonSerializerSettings kef;

    /// <summary>
    /// This sets JsonConvert.DefaultSettings for the whole process, but only once JsonHelper2 is
    /// first touched. Any JsonConvert call that relies on default settings, inside this class or
    /// elsewhere, then uses kee.
    /// </summary>
    static JsonHelper2()
    {
        // 默认配置：不格式化
        kee = new JsonSerializerSettings()
        {
            Formatting = Formatting.None,
            DateFormatString = "yyyy/MM/dd HH:mm:ss"
        };

        // 格式化配置：用于调试和可读性更好的输出
        kef = new JsonSerializerSettings()
        {
            Formatting = Formatting.Indented,
            DateFormatString = "yyyy/MM/dd HH:mm:ss"
        };

        // 确保默认行为
        JsonConvert.DefaultSettings = () => kee;
    }
    
    /// <summary>
    /// 序列化对象为JSON字符串
    /// </summary>
    /// <param name="obj">要序列化的对象</param>
    /// <returns>JSON格式的字符串</returns>
    public static string ToJson(object obj)
    {
        // Compact output with the shared "yyyy/MM/dd HH:mm:ss" date format. ToJsonCompact produces
        // the same result.
        return JsonConvert.SerializeObject(obj, kee);
    }
    
    

    /// <summary>
    /// 序列化对象为JSON字符串（可指定类型，处理子类特有属性）
    /// </summary>
    /// <param name="obj">要序列化的对象</param>
    /// <param name="type">指定的序列化类型</param>
    /// <returns>JSON格式的字符串</returns>
    public static string ToJson(object obj, Type type)
    {
        // The type becomes the serializer's root type instead of obj's runtime type.
        // ToJsonWithType and ToJsonWithTypeAlt make the identical call.
        return JsonConvert.SerializeObject(obj, type, kee);
    }

    /// <summary>
    /// 序列化对象为JSON字符串（指定类型）
    /// </summary>
    /// <param name="obj">要序列化的对象</param>
    /// <param name="type">指定的序列化类型</param>
    /// <returns>JSON格式的字符串</returns>
    public static string ToJsonWithType(object obj, Type type)
    {
        return JsonConvert.SerializeObject(obj, type, kee);
    }

    /// <summary>
    /// 序列化对象为JSON字符串（指定类型）
    /// </summary>
    /// <param name="obj">要序列化的对象</param>
    /// <param name="type">指定的序列化类型</param>
    /// <returns>JSON格式的字符串</returns>
    public static string ToJsonWithTypeAlt(object obj, Type type)
    {
        return JsonConvert.SerializeObject(obj, type, kee);
    }
    
    /// <summary>
    /// 序列化对象为JSON字符串（泛型，明确类型）
    /// </summary>
    /// <typeparam name="T">对象类型</typeparam>
    /// <param name="obj">要序列化的对象</param>
    /// <returns>JSON格式的字符串</returns>
    public static string ToJson<T>(object obj)
    {
        // T only chooses the root type. obj is not checked against T at compile time.
        return ToJson(obj, typeof(T));
    }
    
    /// <summary>
    /// 序列化对象为格式化的JSON字符串（带缩进，便于调试和可读性）
    /// </summary>
    /// <param name="obj">要序列化的对象</param>
    /// <returns>格式化的JSON字符串</returns>
    public static string ToJsonIndented(object obj)
    {
        // Indented output shares the date format with the compact form, so both parse the same
        // way.
        return JsonConvert.SerializeObject(obj, kef);
    }
    
    /// <summary>
    /// 将JSON字符串反序列化为对象
    /// </summary>
    /// <typeparam name="T">目标对象类型</typeparam>
    /// <param name="json">JSON字符串</param>
    /// <returns>反序列化后的对象</returns>
    public static T ToObject<T>(string json)
    {
        // No settings are passed here. This relies on DefaultSettings, which the static
        // constructor has already pointed at kee before this body runs.
        return JsonConvert.DeserializeObject<T>(json);
    }
    
    /// <summary>
    /// 序列化对象为JSON字符串
    /// </summary>
    /// <param name="obj">要序列化的对象</param>
    /// <returns>JSON格式的字符串</returns>
    public static string ToJsonCompact(object obj)
    {
        return JsonConvert.SerializeObject(obj, kee);
    }
    
    /// <summary>
    /// 序列化对象为格式化的JSON字符串
    /// </summary>
    /// <param name="obj">要序列化的对象</param>
    /// <returns>格式化的JSON字符串</returns>
    public static string ToJsonPretty(object obj)
    {
        return JsonConvert.SerializeObject(obj, kef);
    }
}
