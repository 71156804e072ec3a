/*
 * Caches string-keyed values in memory in front of LocalFileStore, with a cloud-data layer as a
 * read fallback. SaveData only marks keys pending; a coroutine checks every 3 seconds and flushes
 * once 15 seconds have accumulated or 20 changes were counted, and losing focus or quitting
 * flushes at once. Each flush increments DataVersion, writes pending keys to the file, and on
 * every even version or on quit passes the JSON of cloud-saveable keys to the registered
 * callbacks. ImportFromJson compares a cloud version with the local one and either restores the
 * cloud data or sends local data back.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using PrivoVel.Common.Base;
using System.Collections;
using UnityEngine;

namespace PrivoVel.DataStorage
{
    public class DataManager : SingletonMonoBehaviour<DataManager>
    {
        private const float SAVE_INTERVAL = 15.0f;
        private const int MAX_CHANGE_COUNT = 20;

        // 数据版本号
        private static readonly PersistentValue<long> DataVersion = new PersistentValue<long>("DataVersion", 1L);

        // 内部缓存字典
        private readonly Dictionary<string, object> _dataCache = new();

        // 待保存的键
        private readonly HashSet<string> _pendingSaveKeys = new();

        // 是否有未保存的数据
        private bool _hasUnsavedChanges;

        /// <summary>
        /// Multicast delegate receiving (json, version, onQuit); it can hold several callbacks at
        /// once.
        /// </summary>
        private Action<string, long, bool> _onSaveChange;
        private int _pendingChangeCount;
        private float _saveTimer;
        /// <summary>
        /// Filled only by ImportFromJson and read by LoadData as the second lookup layer after the
        /// cache.
        /// </summary>
        private Dictionary<string, object> cloudData = new();

        private void Start()
        {
            StartCoroutine(CheckSaveChange());
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            if (!hasFocus) SaveChange(true);
        }

        private void OnApplicationQuit()
        {
            SaveChange(true);
        }

        private IEnumerator CheckSaveChange()
        {
            var lastTime = Time.time;
            while (true)
            {
                // Waits SAVE_INTERVAL / 5 = 3 seconds, but the timer accumulates real elapsed
                // Time.time, so roughly the fifth wait reaches 15 seconds.
                yield return new WaitForSeconds(SAVE_INTERVAL / 5);
                float currentTime = Time.time;
                _saveTimer += currentTime - lastTime;
                lastTime = currentTime;

                if (_saveTimer >= SAVE_INTERVAL || _pendingChangeCount >= MAX_CHANGE_COUNT)
                {
                    // Both counters reset even when SaveChange finds nothing dirty and returns
                    // early.
                    _saveTimer = 0;
                    _pendingChangeCount = 0;
                    SaveChange();
                }
            }
        }

        public void Init()
        {
            GMTool.Instance.AddItem(new GMToolItem(GMItemType.Separator, () => "数据模块", null, "", ""));
            GMTool.Instance.AddItem(new GMToolItem(GMItemType.Button, () => "清空数据", ClearAllDataShow, "", ""));
        }

        // 改为定时保存 || 失焦保存 || 退出保存
        private void SaveChange(bool onQuit = false)
        {
            Log2.DataStorage.Info($"SaveChange trigger. hasUnsavedChanges:{_hasUnsavedChanges}, onQuit:{onQuit}");
            if (_hasUnsavedChanges == false)
                return;
            // Incrementing goes through PersistentValue into SaveData, which sets the dirty flag;
            // clearing the flag afterwards and then calling BatchSave writes the new version in
            // this same batch instead of leaving the next cycle dirty.
            DataVersion.Value++;
            _hasUnsavedChanges = false;
            BatchSave();
            // Version is already incremented here, e.g. 1 to 2 notifies and 2 to 3 does not; a
            // quit always notifies.
            if (onQuit || DataVersion.Value % 2 == 0) //每2次保存一次 
            {
                Log2.DataStorage.Info("SaveChange Callback trigger.");
                _onSaveChange?.Invoke(GetJson(), DataVersion.Value, onQuit);
            }
        }

        private void BatchSave()
        {
            // Only keys still in the cache are written; DeleteKey drops a key from both sets so it
            // is not written back.
            foreach (var key in _pendingSaveKeys)
            {
                if (_dataCache.TryGetValue(key, out var value))
                    LocalFileStore.Save(key, value);
            }
            _pendingSaveKeys.Clear();
        }

        public void SaveData<T>(string key, T data)
        {
            _dataCache[key] = data;
            // HashSet.Add returns false for a key already pending, when the flag is already set;
            // the change counter still counts every call, so 20 writes to one key trigger a flush.
            if (_pendingSaveKeys.Add(key))
                _hasUnsavedChanges = true;
            _pendingChangeCount++;
        }

        /// <summary>
        /// Lookup order is cache, then cloud data, then the local file, then the default, and any
        /// hit from a later layer is cached.
        /// </summary>
        public T LoadData<T>(string key, T defaultValue = default)
        {
            if (_dataCache.TryGetValue(key, out var cachedValue))
            {
                if (cachedValue is T typedValue)
                    return typedValue;
                var convertedValue = ConvertExtensions.As<T>(cachedValue);
                // When the cached object cannot be converted to T, the default is returned but the
                // cache keeps the old object.
                return convertedValue ?? defaultValue;
            }

            if (cloudData != null && cloudData.TryGetValue(key, out var cloudValue))
            {
                var convertedCloudValue = ConvertExtensions.As<T>(cloudValue);
                if (convertedCloudValue != null)
                {
                    // Caches the cloud value without marking it pending, so it reaches the file
                    // only through RestoreCloudData or a later SaveData.
                    _dataCache[key] = convertedCloudValue;
                    return convertedCloudValue;
                }
                // A failed conversion falls through to the local file instead of returning.
                Log2.DataStorage.Error($"云端数据类型不匹配: key={key}, value={cloudValue}, 目标类型={typeof(T)}, 实际类型={cloudValue?.GetType()}");
            }

            if (LocalFileStore.KeyExists(key))
            {
                try
                {
                    var storedValue = LocalFileStore.Load<object>(key);
                    var convertedStoredValue = ConvertExtensions.As<T>(storedValue);
                    if (convertedStoredValue != null)
                    {
                        _dataCache[key] = convertedStoredValue;
                        return convertedStoredValue;
                    }
                }
                catch (Exception ex)
                {
                    Log2.DataStorage.Error($"{key} 加载失败: {ex.Message}");
                }
            }
            // Caching the default means later reads return it from the cache without consulting
            // cloud data or the file again.
            _dataCache[key] = defaultValue;
            return defaultValue;
        }

        /// <summary>
        /// Does not consult cloud data, so a key present only there reports false.
        /// </summary>
        public bool KeyExists(string key) => _dataCache.ContainsKey(key) || LocalFileStore.KeyExists(key);

        public void DeleteKey(string key)
        {
            _dataCache.Remove(key);
            _pendingSaveKeys.Remove(key);
            // Cache and pending entries are removed first so a later flush cannot re-create the
            // deleted key.
            if (LocalFileStore.KeyExists(key))
                LocalFileStore.DeleteKey(key);
        }

        public void ClearAllData()
        {
            // When no save file exists the method returns before touching the cache or pending
            // keys.
            if (!LocalFileStore.FileExists())
                return;
            LocalFileStore.DeleteFile();
            _dataCache.Clear();
            _pendingSaveKeys.Clear();
        }

        /// <summary>
        /// Builds the export from the file, not the cache; SaveChange runs BatchSave first so
        /// pending values are already on disk.
        /// </summary>
        private static string GetJson()
        {
            if (!LocalFileStore.FileExists())
            {
                Log2.DataStorage.Warning("ES3 Save file does not exist.");
                return null;
            }

            var keys = LocalFileStore.GetKeys();
            var saveData = new Dictionary<string, object>();
            foreach (var key in keys)
            {
                if (key == null)
                {
                    Log2.DataStorage.Warning("Found null key in ES3 storage, skipping...");
                    continue;
                }

                if (string.IsNullOrEmpty(key.Trim()))
                {
                    Log2.DataStorage.Warning("Found empty or whitespace key in ES3 storage, skipping...");
                    continue;
                }

                // Only keys registered in KeyRegistry with CloudSave true are exported;
                // unregistered keys are skipped.
                if (KeyRegistry.Get(key)?.CloudSave != true)
                    continue;

                try
                {
                    var value = LocalFileStore.Load(key);
                    if (value != null)
                        saveData[key] = value;
                    else
                        Log2.DataStorage.Warning($"Loaded null value for key: {key}, skipping...");
                }
                catch (Exception ex)
                {
                    Log2.DataStorage.Error($"Failed to load key {key}: {ex.Message}");
                }
            }
            return JsonConvert.SerializeObject(saveData);
        }

        public void ImportFromJson(string json, long version)
        {
            Log2.DataStorage.Info($"云端数据版本: {version},本地数据版本: {DataVersion.Value} ,数据: {json}");
            // Clearing first means an import rejected below leaves no cloud layer for LoadData to
            // fall back on.
            cloudData.Clear();
            if (string.IsNullOrEmpty(json) || version < 0)
            {
                Log2.DataStorage.Warning("Invalid json or version for import");
                return;
            }

            // Example with local version 5: cloud 5 only installs the cloud layer for reads, cloud
            // 7 also restores it and sets local to 7, cloud 3 sends local data and 5 to the
            // callbacks instead.
            if (version >= DataVersion.Value)
            {
                cloudData = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                if (cloudData != null)
                {
                    var filteredData = new Dictionary<string, object>();
                    foreach (var kvp in cloudData)
                    {
                        if (kvp.Key == null)
                        {
                            Log2.DataStorage.Warning("Found null key in imported JSON, skipping...");
                            continue;
                        }
                        filteredData[kvp.Key] = kvp.Value;
                    }
                    cloudData = filteredData;
                }
                else
                {
                    cloudData = new Dictionary<string, object>();
                    Log2.DataStorage.Warning("Invalid json or version for import");
                    return;
                }
                // 只在版本不一致时才恢复数据
                if (version > DataVersion.Value)
                {
                    // Dropping cached and pending entries makes LoadData fetch these keys from the
                    // cloud layer, and discards local unsaved edits to them.
                    foreach (var key in cloudData.Keys)
                    {
                        _dataCache.Remove(key);
                        _pendingSaveKeys.Remove(key);
                    }
                    RestoreCloudData();
                    // This write goes through SaveData, so the new version is marked pending and
                    // written on the next flush.
                    DataVersion.Value = version;
                }
            }
            else
            {
                _onSaveChange?.Invoke(GetJson(), DataVersion.Value, false);
            }
        }

        // 只负责保存云端存档到本地
        private void RestoreCloudData()
        {
            if (cloudData == null)
            {
                Log2.DataStorage.Warning("Cloud data is null, skipping restore");
                return;
            }

            foreach (var kvp in cloudData)
            {
                if (kvp.Key == null)
                {
                    Log2.DataStorage.Warning("Found null key in cloud data, skipping...");
                    continue;
                }

                // The target type comes from KeyRegistry, so a key must be registered before cloud
                // data for it can be written.
                var type = KeyRegistry.Get(kvp.Key)?.ValueType;
                if (type == null)
                {
                    Log2.DataStorage.Warning($"云端数据 key={kvp.Key} 未注册类型，跳过保存");
                    continue;
                }

                // Each key converts and saves inside its own try, so one failure is logged and the
                // rest are still restored.
                try
                {
                    // 将JSON数据转换为正确的类型后再保存
                    var convertedValue = ConvertExtensions.As(kvp.Value, targetType: type);
                    LocalFileStore.Save(kvp.Key, convertedValue);
                }
                catch (Exception ex)
                {
                    Log2.DataStorage.Error($"Failed to save cloud data key {kvp.Key}: {ex.Message}");
                }
            }
        }

        public void AddSaveCallback(Action<string, long, bool> saveCallback)
        {
            _onSaveChange += saveCallback;
        }

        public void ClearSaveCallback()
        {
            // Drops every callback, including ones added elsewhere.
            _onSaveChange = null;
        }

        public void RemoveSaveCallback(Action<string, long, bool> saveCallback)
        {
            _onSaveChange -= saveCallback;
        }

        // 调试：打印所有Key和Value
        public void DebugAllKeys()
        {
            Log2.DataStorage.Info("DebugAllKeys Start");
            var keys = LocalFileStore.GetKeys();
            foreach (var key in keys)
            {
                var value = LocalFileStore.Load<object>(key);
                Log2.DataStorage.Info($"Key: {key}, Value: {value}");
            }
            Log2.DataStorage.Info("DebugAllKeys End");
        }

        public void DebugCache()
        {
            Log2.DataStorage.Info("DebugCache Start");
            foreach (var kvp in _dataCache)
            {
                Log2.DataStorage.Info($"Cache Key: {kvp.Key}, Value: {kvp.Value}");
            }
            Log2.DataStorage.Info("DebugCache End");
        }
        /// <summary>
        /// Button handler for the debug tool entry added in Init; its string argument is ignored.
        /// </summary>
        private void ClearAllDataShow(string obj) => ClearAllData();
    }
}
