/*
 * Loads one configuration text through a fallback chain and hands it to the caller. On first
 * launch it copies bundled assets into persistent storage, records the first copied file name in
 * PlayerPrefs and retries. If the recorded name differs from the requested setting, it downloads
 * that setting, caches it, and falls back to the cached file on failure. Otherwise it reads the
 * cached file, copying the assets again if that read fails. Each failed step raises errorCount,
 * which is shared across retries, and the chain ends with Failed once the quota is exceeded.
 */
using System;
using System.IO;
using PrivoVel.ConfigLoader;
using UnityEngine;
using RequestResult = ConfigLoadResult;

public class ConfigBootstrapper
{
    /// <summary>
    /// Because IsOutOfQuota uses a strict greater-than check, calls are refused only once
    /// errorCount reaches 7.
    /// </summary>
    private const int maxErrorCount = 6;
    /// <summary>
    /// PlayerPrefs key holding the file name of the cached config, relative to the config folder.
    /// </summary>
    private const string confiFileName = "ConfigFileName";
    /// <summary>
    /// Only the presence of this key matters; the stored value is never read.
    /// </summary>
    private const string firstLaunchKey = "FirstLaunch";
    /// <summary>
    /// Nothing here resets it, so it accumulates across every CheckAndLoadConfig call on this
    /// instance, including recursive retries.
    /// </summary>
    private int errorCount;

    /// <summary>
    /// onConfigLoaded receives the config text before callback receives Successful; failures reach
    /// only callback.
    /// </summary>
    public void CheckAndLoadConfig(ConfigLoadOptions initOptions, Action<string> onConfigLoaded, Action<RequestResult> callback)
    {
        if (IsOutOfQuota)
        {
            callback?.Invoke(RequestResult.Failed);
            return;
        }

        // The flag is written before the copy starts, so the recursive call skips this branch even
        // when the copy fails.
        if (IsFirstLaunch)
        {
            // 首次启动，直接将StreamingAssets下的配置文件加载到缓存
            CopyConfigAssetsAndInitializeFlag((isSuccess) =>
            {
                if (!isSuccess)
                {
                    errorCount++;
                }
                CheckAndLoadConfig(initOptions, onConfigLoaded, callback);
            });
            return;
        }

        // Also true when no name is cached yet, for example after a copy that found no files, so a
        // download is attempted.
        if (IsOutdatedConfig(initOptions.SettingName))
        {
            // 如果缓存的配置和设置的配置文件不一致 则表明是老版本 需要更新
            UpdateSettingConfigAndInitialize(initOptions.BaseUrl, initOptions.SettingName, (result, data2) =>
            {
                if (result)
                {
                    TryReadFromPersistentDataPath(data2, onConfigLoaded, callback);
                }
                else
                {
                    // Falls back to whatever name is cached; after a first-launch copy that is the
                    // bundled file.
                    ReadingCachedConfig((isRead, content) =>
                    {
                        if (isRead)
                        {
                            TryReadFromPersistentDataPath(content, onConfigLoaded, callback);
                        }
                        else
                        {
                            callback?.Invoke(RequestResult.Failed);
                        }
                    });
                }
            });

            return;
        }
        
        // Reached only when the cached name equals the requested setting.
        ReadingCachedConfig((boool, content) =>
        {
            if (boool)
            {
                TryReadFromPersistentDataPath(content, onConfigLoaded, callback);
            }
            else
            {
                // Copying again rewrites the cached name to the first bundled file, so the retry
                // may treat it as outdated and attempt the download.
                CopyConfigAssetsAndInitializeFlag((isSuccess) =>
                {
                    if (!isSuccess)
                    {
                        errorCount++;
                    }
                    CheckAndLoadConfig(initOptions, onConfigLoaded, callback);
                });
            }
        });            
    }

    /// <summary>
    /// Reports false with null content both when no name is cached and when the file read returns
    /// empty, raising errorCount in each case.
    /// </summary>
    private void ReadingCachedConfig(Action<bool, string> readerResult)
    {
        string config = PlayerPrefs.GetString(confiFileName, "");
        Log2.ConfigLoader.Info("开始读取本地配置文件 " + config, false);
        if (string.IsNullOrEmpty(config))
        {
            errorCount++;
            readerResult?.Invoke(false, null);
            return;
        }
        
        // The config folder plus the cached name is the same location where
        // UpdateSettingConfigAndInitialize writes downloads.
        string path = Path.Combine(PrivoVel.Common.Base.SingletonMonoBehaviour<FileNetworkManager>.Instance.GetConfigFOlderPath(), config);
        PrivoVel.Common.Base.SingletonMonoBehaviour<FileNetworkManager>.Instance.ReadData(path, (result) =>
        {
            if (!string.IsNullOrEmpty(result))
            {
                readerResult?.Invoke(true, result);
                return;
            }
            
            Log2.ConfigLoader.Error("读取本地数据异常", true);
            errorCount++;
            readerResult?.Invoke(false, null);
        });
    }

    /// <summary>
    /// Only checks the text: null or whitespace gives JsonEmptyError, and anything else goes to
    /// onConfigLoaded first, so the consumer has stored it before seeing Successful.
    /// </summary>
    private void TryReadFromPersistentDataPath(string content, Action<string> onConfigLoaded, Action<RequestResult> callback)
    {
        // 加载数据逻辑
        if (string.IsNullOrWhiteSpace(content))
        {
            callback?.Invoke(RequestResult.JsonEmptyError);
            return;
        }
        onConfigLoaded?.Invoke(content);
        callback?.Invoke(RequestResult.Successful);
    }

    // 是否是缓存的旧版本配置文件
    private static bool IsOutdatedConfig(string setting)
    {
        // 更新配置逻辑
        if (string.IsNullOrEmpty(PlayerPrefs.GetString(confiFileName)))
        {
            return true;
        }

        // For example, cached "a.json" with setting "b.json" returns true, while equal names
        // return false and the cached file is used.
        return !PlayerPrefs.GetString(confiFileName).Equals(setting);
    }

    /// <summary>
    /// 是否是首次启动应用
    /// </summary>
    private static bool IsFirstLaunch => !PlayerPrefs.HasKey(firstLaunchKey);

    /// <summary>
    /// 检查是否超过最大加载次数
    /// </summary>
    private bool IsOutOfQuota => errorCount > maxErrorCount;

    /// <summary>
    /// Success needs both a successful copy and at least one file in Configs; on failure errorCount
    /// rises before callback runs.
    /// </summary>
    private void CopyConfigAssetsAndInitializeFlag(Action<bool> callback)
    {
        InitializeFirstLaunchFlag();
        PrivoVel.Common.Base.SingletonMonoBehaviour<FileNetworkManager>.Instance.CopyStreamingAssetsToPersistentDataPath((isSuccess) =>
        {
            bool result = false;
            if (isSuccess)
            {
                string[] files = PrivoVel.Common.Base.SingletonMonoBehaviour<FileNetworkManager>.Instance.GetFileNamesFromPersistentDataPath("Configs");

                if (files.Length > 0)
                {
                    // Which file is chosen depends on the order of names returned for the Configs
                    // folder.
                    PlayerPrefs.SetString(confiFileName, files[0]);
                    result = true;
                }
            }
            else
            {
                Log2.ConfigLoader.Error("拷贝文件失败 请检查Configs文件夹是否有配置文件", true);
            }

            if (!result)
            {
                errorCount++;
            }

            callback?.Invoke(result);
        });
    }

    #region 有网络请求配置的情况

    private static void InitializeFirstLaunchFlag()
    {
        PlayerPrefs.SetInt(firstLaunchKey, 1);
    }

    /// <summary>
    /// For example, baseUrl "base" and setting "b.json" give "base/config/b.json".
    /// </summary>
    private void UpdateSettingConfigAndInitialize(string baseUrl, string setting, Action<bool, string> callback)
    {
        // 读取配置文件
        string url = baseUrl + "/config/" + setting;
        Log2.ConfigLoader.Info("开始下载配置文件 " + url, false);

        PrivoVel.Common.Base.SingletonMonoBehaviour<FileNetworkManager>.Instance.ReadData(url, (result1) =>
        {
            if (!string.IsNullOrEmpty(result1))
            {
                // Storing the name and writing the file under that same name lets later cache
                // reads find this download and makes IsOutdatedConfig false for this setting.
                PlayerPrefs.SetString(confiFileName, setting);
                PrivoVel.Common.Base.SingletonMonoBehaviour<FileNetworkManager>.Instance.WriteToPersistentData(PrivoVel.Common.Base.SingletonMonoBehaviour<FileNetworkManager>.Instance.GetConfigFOlderPath(), setting, result1);
                callback?.Invoke(true, result1);
                return;
            }
            Log2.ConfigLoader.Error("下载配置文件失败", true);
            errorCount++;
            callback?.Invoke(false, null);
        });
    }
    #endregion
}
