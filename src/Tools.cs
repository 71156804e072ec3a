/*
 * Finds every type in the executing assembly marked with ConfigPathAttribute, looks up its path in
 * ConfigLoader.Instance, deserializes that JSON into the type (or a List of it when Required is
 * set), and passes each result to the callbacks in LoadOptions. After each deserialization, the
 * JSON property names are compared with the type's public instance fields, and any mismatch is
 * logged as a warning without failing the load. After all types are processed, the completion
 * callback runs and then the unused keys are logged. Also holds Resources assets loaded once, a
 * UTF-8 Base64 helper and a serialization-based equality check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using PrivoVel.Common.Base;
using PrivoVel.ConfigLoader;

public static class ConfigBatchLoader
{
    public static void ParseAllConfigs(LoadOptions options)
    {
        var callback = options.OnConfigLoaded;
        var errorCallback = options.OnConfigError;
        var completeCallback = options.OnLoadCompleted;

        // Only the executing assembly is scanned, so config types declared in other assemblies are
        // never loaded.
        var configTypes = Assembly.GetExecutingAssembly().GetTypes().Where(t => t.GetCustomAttribute<ConfigPathAttribute>() != null);

        foreach (var type in configTypes)
        {
            var attribute = type.GetCustomAttribute<ConfigPathAttribute>();
            var key = attribute.Path;

            if (!ConfigLoader.Instance.TryGetJsonValue(key, out var value))
            {
                errorCallback?.Invoke(key, "未找到对应配置数据");
                continue;
            }

            try
            {
                string json = value.ToString();
                // Required switches to array mode: a type Item is read as List<Item>, and that
                // list type is what OnConfigLoaded receives as its first argument.
                var instanceType = attribute.Required ? typeof(List<>).MakeGenericType(type) : type;
                var instance = JsonConvert.DeserializeObject(json, instanceType);
                if (instance == null)
                {
                    errorCallback?.Invoke(key, "解析返回空");
                    continue;
                }

                // 匹配字段
                EnsureMatchFields(json, type, key, attribute.Required);

                // Runs even when the field check above logged mismatches. An exception thrown by
                // this callback is caught below and reported as a deserialization error.
                callback?.Invoke(instanceType, instance);
            }
            catch (Exception e)
            {
                // The error callback gets only the message, while the log gets the full exception
                // text.
                errorCallback?.Invoke(key, "反序列化异常: " + e.Message);
                Log2.ConfigLoader.Error($"配置 {key} 反序列化异常: {e}", true);
            }
        }

        // Runs after every type, including ones that failed, and before the unused-key warning is
        // written.
        completeCallback?.Invoke();

        var unusedKeys = ConfigLoader.Instance.GetUnusedKeys().ToList();
        if (unusedKeys.Count > 0)
        {
            Log2.ConfigLoader.Warning("未使用的配置表: " + string.Join(", ", unusedKeys) + ";", false);
        }
    }

    /// <summary>
    /// Compares names only, not value types, and only against public instance fields. JSON keys
    /// that match C# properties therefore show up as extra. In array mode, non-object elements are
    /// skipped, and results are unioned across elements: with elements {a,b} and {a,c} against
    /// fields {a,b}, missing is {b} and extra is {c}.
    /// </summary>
    private static void EnsureMatchFields(string json, Type targetType, string key, bool isArray)
    {
        var jObjectList = new List<JObject>();
        try
        {
            if (isArray)
            {
                var arr = JArray.Parse(json);
                jObjectList.AddRange(arr.OfType<JObject>());
            }
            else
            {
                var obj = JObject.Parse(json);
                jObjectList.Add(obj);
            }
        }
        catch (Exception ex)
        {
            // Deserialization has already succeeded by this point, so a parse failure here only
            // skips the field check.
            Log2.ConfigLoader.Warning($"[{key}] JSON 解析失败: {ex.Message}", true);
            return;
        }

        var classFields = targetType.GetFields(BindingFlags.Public | BindingFlags.Instance)
                                    .Select(f => f.Name)
                                    .ToHashSet();

        var allMissingFields = new HashSet<string>();
        var allExtraFields = new HashSet<string>();

        foreach (var jObj in jObjectList)
        {
            var jsonProps = jObj.Properties().Select(p => p.Name).ToHashSet();
            allMissingFields.UnionWith(classFields.Except(jsonProps));  // 缺少字段
            allExtraFields.UnionWith(jsonProps.Except(classFields));     // 多余字段
        }

        if (allMissingFields.Count > 0 || allExtraFields.Count > 0)
        {
            var sb = new StringBuilder();
            sb.Append($"[{key}]"); // 在每条警告开头添加 key

            if (allMissingFields.Count > 0)
            {
                sb.Append(" 缺少字段: " + string.Join(", ", allMissingFields.OrderBy(x => x)) + ";");
            }

            if (allExtraFields.Count > 0)
            {
                sb.Append(" 多余字段: " + string.Join(", ", allExtraFields.OrderBy(x => x)) + ";");
            }

            // For example, a 1500-character JSON string is logged as its first 1000 characters
            // followed by "...".
            string trimmedJson = json.Length > 1000 ? json.Substring(0, 1000) + "..." : json;  // 最大输出 1000 字符

            Log2.ConfigLoader.Warning($"[{key}] Json: " + trimmedJson, false);
            Log2.ConfigLoader.Warning(sb.ToString(), false);
        }
    }
}

/// <summary>
/// All callbacks are optional, and a null one is skipped.
/// </summary>
public class LoadOptions
{
    public System.Action<Type, object> OnConfigLoaded { get; set; }
    public System.Action<string, string> OnConfigError { get; set; }
    public System.Action OnLoadCompleted { get; set; }
}
public static class ConfigAssets
{
    private const string GameConfigPath = "GameConfig";
    private const string NetworkConfigPath = "NetworkConfig";

    /// <summary>
    /// Runs once, on first access to either property. A missing asset is only logged, so its
    /// property stays null.
    /// </summary>
    static ConfigAssets()
    {
        GameConfigAsset = Resources.Load<GameConfig>(GameConfigPath);
        if (GameConfigAsset == null)
        {
            Log2.Common.Error("加载失败：未找到配置文件 GameConfig，请确保它放在 Resources 文件夹下并命名正确", true);
        }

        NetworkConfigAsset = Resources.Load<NetworkConfig>(NetworkConfigPath);
        if (NetworkConfigAsset == null)
        {
            Log2.Common.Error("加载失败：未找到配置文件 NetworkConfig，请确保它放在 Resources 文件夹下并命名正确", true);
        }
    }

    public static GameConfig GameConfigAsset { get; }

    public static NetworkConfig NetworkConfigAsset { get; }
}
public static class Base64Codec
{
	// ---- 公共接口 ----
	public static string Encode(string source)
	{
		return ToBase64(Encoding.UTF8, source);
	}

	/// <summary>
	/// Convert.FromBase64String throws FormatException on malformed input, and that exception is
	/// not caught here.
	/// </summary>
	public static string Decode(string result)
	{
		return FromBase64(Encoding.UTF8, result);
	}

	// ---- 基础 Base64 函数 ----
	private static string ToBase64(Encoding encoding, string source)
	{
		return Convert.ToBase64String(encoding.GetBytes(source));
	}

	private static string FromBase64(Encoding encoding, string result)
	{
		byte[] bytes = Convert.FromBase64String(result);
		return encoding.GetString(bytes);
	}
}


public static class JsonEquality
{
    /// <summary>
    /// Compares what Json.NET serializes, so members it does not serialize are ignored. Two nulls
    /// count as equal.
    /// </summary>
    public static bool DeepEquals<T>(T a, T b)
    {
        if (a == null && b == null) return true;
        if (a == null || b == null) return false;

        var tokenA = JToken.FromObject(a);
        var tokenB = JToken.FromObject(b);

        return JToken.DeepEquals(tokenA, tokenB);
    }
}
