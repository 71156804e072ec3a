/*
 * Manages config files under the app's persistent data path. Awake fixes the Configs folder path.
 * CopyStreamingAssetsToPersistentDataPath creates that folder and starts a coroutine that looks up
 * Addressables locations labelled "config", loads the first JSON one as a TextAsset, writes its
 * bytes into the folder and reports success or failure to a callback. ReadData fetches text from a
 * URL or a local path through UnityWebRequest and passes it to a callback, or null on error.
 * WriteToPersistentData and GetFileNamesFromPersistentDataPath work synchronously on any subfolder
 * of the persistent data path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PrivoVel.Common.Base;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Networking;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceLocations;

namespace PrivoVel.ConfigLoader
{
    /// <summary>
    /// 配置文件网络管理器，提供配置文件下载和管理功能
    /// </summary>
    public class FileNetworkManager : SingletonMonoBehaviour<FileNetworkManager>
    {
        /// <summary>
        /// 配置文件夹名称
        /// </summary>
        public const string FolderName = "Configs";

        /// <summary>
        /// Addressables资源标签
        /// </summary>
        private const string LABEL = "config";

        /// <summary>
        /// 配置文件完整路径
        /// </summary>
        private string _configFolderPath;

        /// <summary>
        /// The folder path is only assigned here, so GetConfigFOlderPath and the copy routine see
        /// null if they are used before Awake runs.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            // For example, a persistentDataPath of "/data/app" gives "/data/app/Configs".
            _configFolderPath = Path.Combine(Application.persistentDataPath, FolderName);
        }

        /// <summary>
        /// 获取配置文件夹路径
        /// </summary>
        /// <returns></returns>
        public string GetConfigFOlderPath()
        {
            return _configFolderPath;
        }

        /// <summary>
        /// 解析原始地址文本
        /// </summary>
        /// <param name="text">原始文本</param>
        /// <returns></returns>
        private List<string> DeserializeRawText(string text)
        {
            return text.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// 复制StreamingAssets目录下的文件到持久化数据路径
        /// </summary>
        /// <param name="onComplete">完成回调</param>
        public void CopyStreamingAssetsToPersistentDataPath(Action<bool> onComplete = null)
        {
            // The folder is created before the coroutine starts because File.WriteAllBytes writes
            // into an existing directory and does not create one.
            if (!Directory.Exists(_configFolderPath))
            {
                Directory.CreateDirectory(_configFolderPath);
            }

            StartCoroutine(CopyResourceFolder(onComplete));
        }

        /// <summary>
        /// 检查Addressables设置文件是否存在
        /// </summary>
        private void CheckAddressablesSettings()
        {
            var path = Application.dataPath + "/Library/com.unity.addressables/aa/Android/settings.json";
            if (!File.Exists(path))
            {
                Log2.ConfigLoader.Warning("Settings file not found at: " + path + ". Rebuilding Addressables may be required.", true);
            }
        }

        /// <summary>
        /// 使用Addressables复制资源文件夹
        /// </summary>
        private IEnumerator CopyResourceFolder(Action<bool> onComplete = null)
        {
            // 获取所有可寻址资源
            var handle = Addressables.LoadResourceLocationsAsync(LABEL);
            // Yielding the handle suspends the coroutine until Addressables has finished resolving
            // the labelled locations.
            yield return handle;

            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                // 假设资源路径是文件夹的一部分
                IResourceLocation folderLocation = handle.Result.FirstOrDefault(loc => loc.PrimaryKey.EndsWith(".json"));

                if (folderLocation != null)
                {
                    // Keeps only the last segment of the key, so "Configs/items.json" becomes
                    // "items.json", which is used as the destination file name.
                    string folderPath = Path.GetFileName(folderLocation.PrimaryKey);
                    var loadHandle = Addressables.LoadAssetAsync<TextAsset>(folderLocation);
                    yield return loadHandle;

                    if (loadHandle.Status == AsyncOperationStatus.Succeeded)
                    {
                        var jsonFile = loadHandle.Result;
                        // Replaces any existing file of the same name in the config folder.
                        File.WriteAllBytes(Path.Combine(_configFolderPath, folderPath), jsonFile.bytes);
                        // The callback reports true only after the write; each failure branch
                        // below logs an error and passes false instead.
                        onComplete?.Invoke(true);
                    }
                    else
                    {
                        Log2.ConfigLoader.Error("Failed to load JSON file", true);
                        onComplete?.Invoke(false);
                    }
                }
                else
                {
                    Log2.ConfigLoader.Error("No JSON file found in folder", true);
                    onComplete?.Invoke(false);
                }
            }
            else
            {
                Log2.ConfigLoader.Error("Failed to load folder resources", true);
                onComplete?.Invoke(false);
            }
        }

        /// <summary>
        /// 复制文件协程
        /// </summary>
        /// <param name="sourceFile">源文件路径</param>
        /// <param name="destFile">目标文件路径</param>
        /// <param name="onComplete">完成回调</param>
        private IEnumerator CopyFile(string sourceFile, string destFile, Action<bool> onComplete = null)
        {
            // 使用UnityWebRequest读取文件
            using var www = UnityWebRequest.Get($"file://{sourceFile}");
            yield return www.SendWebRequest();

            if (www.result == UnityWebRequest.Result.Success)
            {
                File.WriteAllBytes(destFile, www.downloadHandler.data);
                Log2.ConfigLoader.Info($"File copied to {destFile}", true);
                onComplete?.Invoke(true);
            }
            else
            {
                Log2.ConfigLoader.Error($"Failed to copy file: {www.error}", true);
                onComplete?.Invoke(false);
            }
        }

        /// <summary>
        /// 读取网络文件内容
        /// </summary>
        /// <param name="path">文件路径或URL</param>
        /// <param name="callback">读取完成回调</param>
        public void ReadData(string path, Action<string> callback)
        {
            // The request runs as a coroutine on this component, so the callback fires in a later
            // frame, after ReadData has returned.
            StartCoroutine(ReadDataRoutine(path, callback));
        }

        /// <summary>
        /// 读取数据的协程实现
        /// </summary>
        private IEnumerator ReadDataRoutine(string path, Action<string> callback)
        {
            string url;

            // 检查是否是有效的远程地址
            if (path.StartsWith("http://") || path.StartsWith("https://"))
            {
                url = path; // 远程 URL
            }
            else
            {
                url = $"file://{path}"; // 本地文件路径
            }

            // 创建 UnityWebRequest
            using var www = UnityWebRequest.Get(url);
            yield return www.SendWebRequest();

            // On a connection or protocol error the callback receives null, so callers must handle
            // a null result.
            if (www.result == UnityWebRequest.Result.ConnectionError || 
                www.result == UnityWebRequest.Result.ProtocolError)
            {
                Log2.ConfigLoader.Error($"Error while reading file: {www.error}  path: {url}", true);
                callback?.Invoke(null);
            }
            else
            {
                // 成功下载数据
                string content = www.downloadHandler.text;
                // The callback receives the response body decoded as text.
                callback?.Invoke(content);
            }
        }

        /// <summary>
        /// 清空目录后写入文件到持久化路径
        /// </summary>
        /// <param name="folderName">目录名称</param>
        /// <param name="fileName">文件名称</param>
        /// <param name="content">文件内容</param>
        public void WriteToPersistentData(string folderName, string fileName, string content)
        {
            // folderName is resolved against persistentDataPath itself, not against the Configs
            // folder.
            string folderPath = Path.Combine(Application.persistentDataPath, folderName);

            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            else
            {
                // Only files directly inside the folder are deleted; subfolders and their contents
                // are kept. As a result, the new file is the only top-level file left.
                var files = Directory.GetFiles(folderPath);
                foreach (var file in files)
                {
                    File.Delete(file);
                }
            }

            string filePath = Path.Combine(folderPath, fileName);

            // Creates the file or overwrites an existing one with the given text.
            File.WriteAllText(filePath, content);
            Log2.ConfigLoader.Info("File written to: " + filePath, true);
        }

        /// <summary>
        /// 获取文件名称
        /// </summary>
        /// <param name="subdirectory"></param>
        /// <returns></returns>
        public string[] GetFileNamesFromPersistentDataPath(string subdirectory)
        {
            string folderPath = Path.Combine(Application.persistentDataPath, subdirectory);

            if (Directory.Exists(folderPath))
            {
                // Lists only top-level files and strips their directories, so
                // "/data/app/Configs/a.json" is returned as "a.json".
                return Directory.GetFiles(folderPath)
                    .Select(Path.GetFileName)
                    .ToArray();
            }
            else
            {
                Log2.ConfigLoader.Warning("Directory does not exist: " + folderPath, true);
                // A missing directory yields an empty array rather than null, after a warning is
                // logged.
                return Array.Empty<string>();
            }
        }
    }
}
