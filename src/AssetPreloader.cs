/*
 * Builds a list of asset bundle entries from a text file, checks each entry against a cached copy
 * by MD5, fetches the entries that are missing or stale, and initializes the bundle manifest once
 * every entry is accounted for. The entry points read the list file on a coroutine through
 * WebResourceDownloader and pass the text to GetMAssetBundle. The Preload*AssetList methods run
 * the same per-entry procedure, but split the text by other patterns. Each run keeps a local
 * counter, reports its starting value through onPreloadCompleted, and decrements it once per
 * entry, either at once for a cached match or later in the download callback. When the counter
 * reaches zero, LoadCompleteProcess runs, and it raises the loading UI event after the manifest
 * loads.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;

public class AssetPreloader
{
    /// <summary>
    /// When true, onLoadCompleted fires for each entry that is cached or downloaded; the
    /// blank-entry branch fires it whatever this flag holds.
    /// </summary>
    static bool IsUpdate = true;
    /// <summary>
    /// Source folder under streaming assets; each entry's file name is appended to it to form the
    /// fetch location.
    /// </summary>
    static string AssetBundleLocalPath = Application.streamingAssetsPath + "/GartaZaAssets/AssetBundles/";
    /// <summary>
    /// Location of the asset list text that GetAssetFile reads.
    /// </summary>
    static string LoveLegendFile = Application.streamingAssetsPath + "/GartaZaAssets/LoveLegendFile.txt";
    /// <summary>
    /// Config text location under streaming assets, exposed for callers.
    /// </summary>
    public static string ConfigFileUrl = Application.streamingAssetsPath + "/Config/JarvisConfigFile.txt";

    /// <summary>
    /// Reads the list file on a coroutine and hands action the text, not the path; the lambda
    /// parameter shadows the field of the same name.
    /// </summary>
    public static void GetAssetFile(UnityAction<string> action)
    {
        CoroutineHost.StartCoroutine(WebResourceDownloader.GetTextFromUrl(LoveLegendFile, "LoveLegendFile", LoveLegendFile => action?.Invoke(LoveLegendFile), null, true));
    }

    /// <summary>
    /// Chains GetAssetFile into GetMAssetBundle, so neither callback fires until the list text has
    /// arrived.
    /// </summary>
    public static void FetchAndPreloadAssets(UnityAction<int> onPreloadCompleted, UnityAction loadCompleted)
    { //加载本地AB包
        GetAssetFile(assetFilePath => GetMAssetBundle(assetFilePath, onPreloadCompleted, loadCompleted));
    }

    public static void FetchAndPreloadBundles(UnityAction<int> onPreloadCompleted, UnityAction loadCompleted)
    { //加载本地AB包
        GetAssetFile(assetFilePath => GetMAssetBundle(assetFilePath, onPreloadCompleted, loadCompleted));
    }

    /// <summary>
    /// Runs the same per-entry check and fetch as GetMAssetBundle; only the pattern used to split
    /// content into entries differs.
    /// </summary>
    public static void PreloadSecondaryAssetList(string content, UnityAction<int> onPreloadCompleted, UnityAction onLoadCompleted)
    {
        if (StringUtil.IsNullOrWhiteSpace(content)) return;
        var ids = Regex.Split(content, "o5C9rXEBjnMonoISOBwn+2tgi+vn7hFqCDrhl9TGW80=", RegexOptions.IgnoreCase).ToList();
        for (var i = ids.Count - 1; i >= 0; i--)
        {
            var id = ids[i];
            if (string.IsNullOrEmpty(id) || string.IsNullOrWhiteSpace(id)) ids.RemoveAt(i);
        }

        var completedCount = ids.Count;
        onPreloadCompleted?.Invoke(completedCount);

        foreach (var item in ids)
        {
            if (StringUtil.IsNullOrWhiteSpace(item))
            {
                onLoadCompleted?.Invoke();
                if (--completedCount <= 0) LoadCompleteProcess();
            }
            else
            {
                var array = item.Split(GameConstants.Separator.ToCharArray());
                var codStr = array[0];
                var url = AssetBundleLocalPath + codStr;
                var filePath = GetFilePath() + codStr;
                if (File.Exists(filePath))
                {
                    var fileMD5 = FileHasher.GetFileMD5(filePath);
                    var md = array[1];
                    if (fileMD5.Equals(md))
                    {
                        if (IsUpdate)
                            onLoadCompleted?.Invoke();
                        if (--completedCount > 0) continue;
                        LoadCompleteProcess();
                        continue;
                    }
                }

                CoroutineHost.StartCoroutine(WebResourceDownloader.GetFileFromUrl(url, codStr, flag =>
                {
                    if (IsUpdate)
                        onLoadCompleted?.Invoke();
                    if (--completedCount <= 0) LoadCompleteProcess();
                }));
            }
        }
    }

    /// <summary>
    /// Same procedure as GetMAssetBundle with its own split pattern.
    /// </summary>
    public static void PreloadQuaternaryAssetList(string content, UnityAction<int> onPreloadCompleted, UnityAction onLoadCompleted)
    {
        if (StringUtil.IsNullOrWhiteSpace(content)) return;
        var ids = Regex.Split(content, "ckWBMuyGE5uINmcUwCCpi2sr/gzgl7V+UqQ3IPaeYkM=", RegexOptions.IgnoreCase).ToList();
        for (var i = ids.Count - 1; i >= 0; i--)
        {
            var id = ids[i];
            if (string.IsNullOrEmpty(id) || string.IsNullOrWhiteSpace(id)) ids.RemoveAt(i);
        }

        var completedCount = ids.Count;
        onPreloadCompleted?.Invoke(completedCount);

        foreach (var item in ids)
        {
            if (StringUtil.IsNullOrWhiteSpace(item))
            {
                onLoadCompleted?.Invoke();
                if (--completedCount <= 0) LoadCompleteProcess();
            }
            else
            {
                var array = item.Split(GameConstants.Separator.ToCharArray());
                var codStr = array[0];
                var url = AssetBundleLocalPath + codStr;
                var filePath = GetFilePath() + codStr;
                if (File.Exists(filePath))
                {
                    var fileMD5 = FileHasher.GetFileMD5(filePath);
                    var md = array[1];
                    if (fileMD5.Equals(md))
                    {
                        if (IsUpdate)
                            onLoadCompleted?.Invoke();
                        if (--completedCount > 0) continue;
                        LoadCompleteProcess();
                        continue;
                    }
                }

                CoroutineHost.StartCoroutine(WebResourceDownloader.GetFileFromUrl(url, codStr, flag =>
                {
                    if (IsUpdate)
                        onLoadCompleted?.Invoke();
                    if (--completedCount <= 0) LoadCompleteProcess();
                }));
            }
        }
    }

    /// <summary>
    /// Same procedure as GetMAssetBundle with its own split pattern.
    /// </summary>
    public static void PreloadTertiaryAssetList(string content, UnityAction<int> onPreloadCompleted, UnityAction onLoadCompleted)
    {
        if (StringUtil.IsNullOrWhiteSpace(content)) return;
        var ids = Regex.Split(content, "FwHbk6dKO126ZVvx6BHvmvcUKfxfBpfSWcazZpdfmMs=", RegexOptions.IgnoreCase).ToList();
        for (var i = ids.Count - 1; i >= 0; i--)
        {
            var id = ids[i];
            if (string.IsNullOrEmpty(id) || string.IsNullOrWhiteSpace(id)) ids.RemoveAt(i);
        }

        var completedCount = ids.Count;
        onPreloadCompleted?.Invoke(completedCount);

        foreach (var item in ids)
        {
            if (StringUtil.IsNullOrWhiteSpace(item))
            {
                onLoadCompleted?.Invoke();
                if (--completedCount <= 0) LoadCompleteProcess();
            }
            else
            {
                var array = item.Split(GameConstants.Separator.ToCharArray());
                var codStr = array[0];
                var url = AssetBundleLocalPath + codStr;
                var filePath = GetFilePath() + codStr;
                if (File.Exists(filePath))
                {
                    var fileMD5 = FileHasher.GetFileMD5(filePath);
                    var md = array[1];
                    if (fileMD5.Equals(md))
                    {
                        if (IsUpdate)
                            onLoadCompleted?.Invoke();
                        if (--completedCount > 0) continue;
                        LoadCompleteProcess();
                        continue;
                    }
                }

                CoroutineHost.StartCoroutine(WebResourceDownloader.GetFileFromUrl(url, codStr, flag =>
                {
                    if (IsUpdate)
                        onLoadCompleted?.Invoke();
                    if (--completedCount <= 0) LoadCompleteProcess();
                }));
            }
        }
    }

    /// <summary>
    /// Expects CRLF-separated lines, each holding a file name and its expected MD5 joined by
    /// GameConstants.Separator. Null or blank content returns without invoking either callback.
    /// </summary>
    public static void GetMAssetBundle(string content, UnityAction<int> onPreloadCompleted, UnityAction onLoadCompleted)
    {
        if (StringUtil.IsNullOrWhiteSpace(content)) return;
        // Splits only on "\r\n", so text with bare "\n" line endings stays a single entry; the
        // empty piece after a final CRLF is removed by the loop below.
        var ids = Regex.Split(content, "\r\n", RegexOptions.IgnoreCase).ToList();
        // Walks backwards so that RemoveAt does not shift entries still waiting to be visited.
        for (var i = ids.Count - 1; i >= 0; i--)
        {
            var id = ids[i];
            if (string.IsNullOrEmpty(id) || string.IsNullOrWhiteSpace(id)) ids.RemoveAt(i);
        }

        // Every callback below shares this local through its closure. Example: with three entries,
        // two of them cached with a matching hash, the counter goes 3→2→1 during this call, and
        // the download callback takes it to 0, which calls LoadCompleteProcess. If every entry is
        // cached, LoadCompleteProcess runs before this method returns. If no entry survives the
        // filter, onPreloadCompleted receives 0 and LoadCompleteProcess is not called.
        var completedCount = ids.Count;
        onPreloadCompleted?.Invoke(completedCount);

        foreach (var item in ids)
        {
            if (StringUtil.IsNullOrWhiteSpace(item))
            {
                onLoadCompleted?.Invoke();
                if (--completedCount <= 0) LoadCompleteProcess();
            }
            else
            {
                // array[0] is the file name. array[1] is read only when a local copy exists, so
                // entries that may already be cached need both the separator and the hash.
                var array = item.Split(GameConstants.Separator.ToCharArray());
                var codStr = array[0];
                var url = AssetBundleLocalPath + codStr;
                // Cached copies are looked up under the persistent data folder, while url points
                // into streaming assets.
                var filePath = GetFilePath() + codStr;
                if (File.Exists(filePath))
                {
                    var fileMD5 = FileHasher.GetFileMD5(filePath);
                    var md = array[1];
                    // string.Equals compares ordinally and case-sensitively, so the listed hash
                    // must match FileHasher's output format exactly.
                    if (fileMD5.Equals(md))
                    {
                        if (IsUpdate)
                            onLoadCompleted?.Invoke();
                        // A cached match counts as done without a fetch; whichever entry brings
                        // the counter to zero triggers LoadCompleteProcess.
                        if (--completedCount > 0) continue;
                        LoadCompleteProcess();
                        continue;
                    }
                }

                // A missing file or a hash mismatch ends up here. The callback decrements the
                // counter whatever flag reports, so a fetch that fails still counts as finished.
                CoroutineHost.StartCoroutine(WebResourceDownloader.GetFileFromUrl(url, codStr, flag =>
                {
                    if (IsUpdate)
                        onLoadCompleted?.Invoke();
                    if (--completedCount <= 0) LoadCompleteProcess();
                }));
            }
        }
    }

    /// <summary>
    /// Same procedure as GetMAssetBundle with its own split pattern.
    /// </summary>
    public static void PreloadPrimaryAssetList(string content, UnityAction<int> onPreloadCompleted, UnityAction onLoadCompleted)
    {
        if (StringUtil.IsNullOrWhiteSpace(content)) return;
        var ids = Regex.Split(content, "gcXXpsl/2ndQXriqVUgZOAtpmlzAsNqQAt9IT/Ok6dM=", RegexOptions.IgnoreCase).ToList();
        for (var i = ids.Count - 1; i >= 0; i--)
        {
            var id = ids[i];
            if (string.IsNullOrEmpty(id) || string.IsNullOrWhiteSpace(id)) ids.RemoveAt(i);
        }

        var completedCount = ids.Count;
        onPreloadCompleted?.Invoke(completedCount);

        foreach (var item in ids)
        {
            if (StringUtil.IsNullOrWhiteSpace(item))
            {
                onLoadCompleted?.Invoke();
                if (--completedCount <= 0) LoadCompleteProcess();
            }
            else
            {
                var array = item.Split(GameConstants.Separator.ToCharArray());
                var codStr = array[0];
                var url = AssetBundleLocalPath + codStr;
                var filePath = GetFilePath() + codStr;
                if (File.Exists(filePath))
                {
                    var fileMD5 = FileHasher.GetFileMD5(filePath);
                    var md = array[1];
                    if (fileMD5.Equals(md))
                    {
                        if (IsUpdate)
                            onLoadCompleted?.Invoke();
                        if (--completedCount > 0) continue;
                        LoadCompleteProcess();
                        continue;
                    }
                }

                CoroutineHost.StartCoroutine(WebResourceDownloader.GetFileFromUrl(url, codStr, flag =>
                {
                    if (IsUpdate)
                        onLoadCompleted?.Invoke();
                    if (--completedCount <= 0) LoadCompleteProcess();
                }));
            }
        }
    }

    /// <summary>
    /// Same chain as FetchAndPreloadAssets: list text first, then GetMAssetBundle.
    /// </summary>
    public static void GetLocalAssetBundle(UnityAction<int> onPreloadCompleted, UnityAction loadCompleted)
    { //加载本地AB包
        GetAssetFile(assetFilePath => GetMAssetBundle(assetFilePath, onPreloadCompleted, loadCompleted));
    }

    /// <summary>
    /// Reads the same list file as GetAssetFile but passes a different key to GetTextFromUrl, and
    /// hands the raw text to action without parsing it.
    /// </summary>
    public static void FetchAssetListText(UnityAction<string> action)
    {
        CoroutineHost.StartCoroutine(WebResourceDownloader.GetTextFromUrl(LoveLegendFile, "oawklI85/NP9Wx3n6zXH5vTR60ej6TeLhKx05Ib1Cr0=", LoveLegendFile => action?.Invoke(LoveLegendFile), null, true));
    }

    /// <summary>
    /// 获取本地存储路径
    /// </summary>
    public static string GetLocalSavePath() => Application.streamingAssetsPath;

    /// <summary>
    /// Root folder for cached bundles and for the Get*SaveFile names.
    /// </summary>
    public static string GetSavePath() => Application.persistentDataPath;

    /// <summary>
    /// Folder where cached bundles are checked; each entry's file name is appended directly to it.
    /// </summary>
    public static string GetFilePath() => GetSavePath() + "/GartaZaAssets/";

    public static string GetStreamingAssetsPath() => Application.streamingAssetsPath;

    public static string GetStreamingAssetsRoot() => Application.streamingAssetsPath;

    /// <summary>
    /// The name is appended straight to persistentDataPath with no path separator between them; the
    /// two methods below do the same.
    /// </summary>
    public static string GetTertiarySaveFile() => GetSavePath() + "PIHLhql+4PKYKVRdFo8zd4AbFnM2jftynjtV2rmtIvw=";

    public static string GetSecondarySaveFile() => GetSavePath() + "wn40MkgA2OzHF9kQ6GcqBeoBrN/qxgyW9vMlHz6kGhs=";

    public static string GetPrimarySaveFile() => GetSavePath() + "AavlX39AgszsUZ23OOBj8ai+iASo2K+GWehtKQU56gY=";

    public static string GetPersistentDataPath() => Application.persistentDataPath;

    /// <summary>
    /// Runs when a preload counter reaches zero. It loads the manifest named by
    /// GameConstants.ManifestFileName through the AssetBundleManager singleton, then, in that
    /// manager's callback, dispatches UI_LoadingInitAsset with a null payload.
    /// </summary>
    private static void LoadCompleteProcess()
    {
        SingletonBase<AssetBundleManager>.Instance.InitManifest(GameConstants.ManifestFileName, a => { EventDispatcher<AppEventGroup, uint, object>.Instance.Dispatch(GameEventIds.UI_LoadingInitAsset, null); });
    }
}
