/*
 * Wraps one named value stored through DataManager, with an optional change callback receiving
 * (old, new). The constructor registers the key with KeyRegistry and throws if that fails, so a
 * key can back only one successful wrapper. Reads always go to DataManager.LoadData with the
 * default, and writes deep-compare against the current value, skipping the callback and save when
 * they match.
 */
using System;
using PrivoVel.Common.Base;
using PrivoVel.DataStorage;

/// <summary>
/// 本地数据结构,请使用代码生成工具或参考格式
/// </summary>
public class PersistentValue<T>
{
    private readonly T _defaultValue;
    private readonly string _key;
    private readonly Action<T, T> _onValueChanged;

    public PersistentValue(string key, T defaultValue = default, Action<T, T> onValueChanged = null, bool save = true)
    {
        if (!KeyRegistry.Register<T>(key, save)) throw new Exception("Key " + key + " already exists.");
        _key = key;
        _defaultValue = defaultValue;
        _onValueChanged = onValueChanged;
    }

    /// <summary>
    /// Forces the callback and save even when nothing changed, so the callback then receives the
    /// current value as both old and new.
    /// </summary>
    public void Save() => NotifyIfChanged(Value, true);

    public T Value
    {
        get => DataManager.Instance.LoadData<T>(_key, _defaultValue);
        set => NotifyIfChanged(value);
    }

    private void NotifyIfChanged(T newValue, bool forceNotify = false)
    {
        var oldValue = Value;
        if (!forceNotify && JsonEquality.DeepEquals(oldValue, newValue))
            return;

        // The callback runs before SaveData, so a handler that reads Value still sees the old
        // value.
        _onValueChanged?.Invoke(oldValue, newValue);
        DataManager.Instance.SaveData(_key, newValue);
    }
}
