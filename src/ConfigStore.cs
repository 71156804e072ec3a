/*
 * Keeps two independent stores: config objects keyed by their exact runtime type, and a
 * string-keyed dictionary parsed from JSON along with a record of which keys have been read. Every
 * add/set/register/store method overwrites the entry for the given or runtime type, so the last
 * object registered for a type wins. GetConfig<T> looks up exactly typeof(T), so an instance
 * stored under a subclass type is not found through a base type. Each Try...Value read marks its
 * key used, and SetJsonDictionary clears those marks, so unused keys cover only reads since the
 * last load.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ConfigStore
{
    /// <summary>
    /// One instance per type; a second registration for the same type replaces the first.
    /// </summary>
    private readonly Dictionary<System.Type, object> _configs = new();
    private readonly HashSet<string> _usedKeys = new();
    private Dictionary<string, object> _jsonDictionary = new();

    public void AddConfig(System.Type type, object instance)
    {
        _configs[type] = instance;
    }

    public void AddConfig(object configModel)
    {
        // GetType gives the runtime type, not the declared one, and throws NullReferenceException
        // if configModel is null.
        var type = configModel.GetType();
        _configs[type] = configModel;
    }

    public void SetConfigModel(object configModel)
    {
        var type = configModel.GetType();
        _configs[type] = configModel;
    }

    public void RegisterConfigModel(object configModel)
    {
        var type = configModel.GetType();
        _configs[type] = configModel;
    }

    public void RegisterConfigType(System.Type type, object instance)
    {
        _configs[type] = instance;
    }

    public void RegisterConfigInstance(object configModel)
    {
        var type = configModel.GetType();
        _configs[type] = configModel;
    }

    public void StoreConfigModel(object configModel)
    {
        var type = configModel.GetType();
        _configs[type] = configModel;
    }

    public void SetJsonDictionary(string json)
    {
        // Replaces the whole dictionary, so keys from a previous load are gone, and the used-key
        // record is reset to match.
        _jsonDictionary = JsonHelper2.ToObject<Dictionary<string, object>>(json);
        _usedKeys.Clear(); // 清空已使用Key的记录
    }

    // 获取未被使用的Json部分
    public IEnumerable<string> GetUnusedKeys()
    {
        // Except is evaluated lazily, so reads made after this call but before the result is
        // enumerated still remove their keys from it.
        return _jsonDictionary.Keys.Except(_usedKeys);
    }

    public IEnumerable<string> EnumerateUnusedJsonKeys()
    {
        return _jsonDictionary.Keys.Except(_usedKeys);
    }

    public IEnumerable<string> GetJsonKeys()
    {
        return _jsonDictionary.Keys;
    }

    public IEnumerable<string> EnumerateJsonKeys()
    {
        return _jsonDictionary.Keys;
    }

    // 尝试获取Key对应的Value并标记为已使用
    public bool TryReadRawValue(string key, out object value)
    {
        // A missing key returns false with value left at default and is not recorded as used.
        if (!_jsonDictionary.TryGetValue(key, out value)) return false;
        _usedKeys.Add(key);
        return true;
    }

    public bool TryPeekJsonValue(string key, out object value)
    {
        // Marks the key used exactly as TryReadRawValue does.
        if (!_jsonDictionary.TryGetValue(key, out value)) return false;
        _usedKeys.Add(key);
        return true;
    }

    public bool TryLookupJsonValue(string key, out object value)
    {
        if (!_jsonDictionary.TryGetValue(key, out value)) return false;
        _usedKeys.Add(key);
        return true;
    }

    public bool TryFetchJsonValue(string key, out object value)
    {
        if (!_jsonDictionary.TryGetValue(key, out value)) return false;
        _usedKeys.Add(key);
        return true;
    }

    public bool TryGetJsonValue(string key, out object value)
    {
        if (!_jsonDictionary.TryGetValue(key, out value)) return false;
        _usedKeys.Add(key);
        return true;
    }

    public T GetConfig<T>() where T : class
    {
        // The stored object is cast with as, so a null entry gives null without logging.
        if (_configs.TryGetValue(typeof(T), out var config)) return config as T;

        // A type never registered logs an error and returns null, so callers must null-check.
        Log2.ConfigLoader.Error("未找到类型 " + typeof(T).FullName + " 的配置");
        return null;
    }
}
