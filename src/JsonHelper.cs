/*
 * Wraps Newtonsoft.Json with two shared settings objects, one compact and one indented, which
 * write dates in the same custom format. The static constructor also installs the compact settings
 * as JsonConvert.DefaultSettings. From the first use of this class on, ToObject and any other
 * JsonConvert call without explicit settings pick them up.
 */
using Newtonsoft.Json;
using System;

public static class JsonHelper
{
    /// <summary>
    /// The hh in the format is the 12-hour hour with no AM/PM marker, so 13:05 and 01:05 are
    /// written the same.
    /// </summary>
    private static JsonSerializerSettings defaultSetting = new JsonSerializerSettings()
    {
        Formatting = Formatting.None,
        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
        DateFormatString = "yyyy/MM/dd hh:mm:ss"
    };

    private static JsonSerializerSettings amendSetting = new JsonSerializerSettings()
    {
        Formatting = Formatting.Indented,
        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
        DateFormatString = "yyyy/MM/dd hh:mm:ss"
    };

    static JsonHelper()
    {
        // The lambda hands back the same instance every time, so changing defaultSetting later
        // affects every call that relies on DefaultSettings.
        JsonConvert.DefaultSettings = () => defaultSetting;
    }

    public static string ToJson(object obj)
    {
        return JsonConvert.SerializeObject(obj, defaultSetting);
    }

    /// <summary>
    /// Passes typeof(T) as the declared type. T need not match the runtime type of obj.
    /// </summary>
    public static string ToJson<T>(object obj)
    {
        return ToJson(obj, typeof(T));
    }

    public static string ToJson(object obj, System.Type type)
    {
        return JsonConvert.SerializeObject(obj, type, defaultSetting);
    }

    public static string ToJsonIndented(object obj)
    {
        return JsonConvert.SerializeObject(obj, amendSetting);
    }

    public static T ToObject<T>(string json)
    {
        // Relies on JsonConvert.DefaultSettings, which the static constructor has set before this
        // body runs.
        return JsonConvert.DeserializeObject<T>(json);
    }

    /// <summary>
    /// ToJsonCompact, ToJsonDefault and ToJson(object) give identical output. ToJsonTyped and
    /// ToJsonTypedAlt match ToJson(object, Type), and ToJsonIndentedAlt matches ToJsonIndented.
    /// </summary>
    public static string ToJsonCompact(object obj)
    {
        return JsonConvert.SerializeObject(obj, defaultSetting);
    }

    public static string ToJsonDefault(object obj)
    {
        return JsonConvert.SerializeObject(obj, defaultSetting);
    }

    public static string ToJsonTyped(object obj, System.Type type)
    {
        return JsonConvert.SerializeObject(obj, type, defaultSetting);
    }

    public static string ToJsonTypedAlt(object obj, System.Type type)
    {
        return JsonConvert.SerializeObject(obj, type, defaultSetting);
    }

    public static string ToJsonIndentedAlt(object obj)
    {
        return JsonConvert.SerializeObject(obj, amendSetting);
    }
}
