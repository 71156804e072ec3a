/*
 * Keeps a disk cache of encrypted MP4 videos under ImageLoader2's resource path. Each video is
 * downloaded from videoBaseUrl and decrypted into a LiveVideos folder, and cover images are loaded
 * alongside. GetVideoLocalPath is the entry point: it returns a cached path at once, waits on a
 * download already in flight, or queues a request for one of two coroutine workers, a
 * high-priority A that can be hard-cancelled and a low-priority B. Both workers run each request
 * through DownloadVideoInternal, sharing cachedVideos (seeded in Awake by scanning disk) and
 * downloadingVideos (set for the span of each download). LoadVideoToPlayer builds on that path
 * lookup to point a VideoPlayer at the file and render it into a RenderTexture shown by an
 * ImageLoader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using PrivoVel.Common.Base;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace GartaZa
{
    /// <summary>
    /// Runs as one instance reached through Instance; the static LoadVideoToPlayer calls into that
    /// instance, so it must exist before the coroutine starts.
    /// </summary>
    public class LiveVideoManager : SingletonMonoBehaviour<LiveVideoManager>
    {
        /// <summary>
        /// Joined straight onto "LiveAlbums/", so it needs a trailing separator: a base "X/" and
        /// name "a1" give "X/LiveAlbums/a1.mp4".
        /// </summary>
        public static string videoBaseUrl = "";

        private readonly Queue<CoverRequest> coverLoadQueue = new Queue<CoverRequest>();
        /// <summary>
        /// Names without extension of decrypted videos; lookups also check File.Exists, so an entry
        /// alone never counts as a hit.
        /// </summary>
        private readonly HashSet<string> cachedVideos = new HashSet<string>();
        /// <summary>
        /// Names whose download is in progress; WaitDownloadAndReturnPath polls it each frame, and
        /// entries leave on completion, failure or hard cancel.
        /// </summary>
        private readonly HashSet<string> downloadingVideos = new HashSet<string>();    
        /// <summary>
        /// queueA can be emptied by a hard cancel; queueB is never cleared.
        /// </summary>
        private readonly Queue<VideoDownloadRequest> queueA = new Queue<VideoDownloadRequest>();
        private readonly Queue<VideoDownloadRequest> queueB = new Queue<VideoDownloadRequest>();

        private bool isProcessingCover = false;
        /// <summary>
        /// Null means no A worker is running; it is reset when the worker drains its queue or is
        /// stopped, so the next enqueue starts a fresh one.
        /// </summary>
        private Coroutine workerCoroutineA;
        /// <summary>
        /// The last request the A worker dequeued, kept so a hard cancel can release it; it is not
        /// cleared after that request finishes.
        /// </summary>
        private VideoDownloadRequest currentTaskA;
        private Coroutine workerCoroutineB;

        /// <summary>
        /// Recomputed on each access from ImageLoader2.getResPath().
        /// </summary>
        private string savePath => Path.Combine(ImageLoader2.getResPath(), "LiveVideos");
        private string coverSavePath => Path.Combine(ImageLoader2.getResPath(), "LiveVideoCovers");
        /// <summary>
        /// Folders are created before the scan because Directory.GetFiles throws on a missing
        /// directory.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            InitDirectories();
            ScanCachedVideos();
        }

        private void InitDirectories()
        {
            if (!Directory.Exists(savePath))
            {
                Directory.CreateDirectory(savePath);
            }
            if (!Directory.Exists(coverSavePath))
            {
                Directory.CreateDirectory(coverSavePath);
            }
        }
        /// <summary>
        /// Side files named name.mp4.downloading carry a different extension and are not added.
        /// </summary>
        private void ScanCachedVideos()
        {
            string[] files = Directory.GetFiles(savePath, "*.mp4");
            foreach (var file in files)
            {
                string fileName = Path.GetFileNameWithoutExtension(file);
                cachedVideos.Add(fileName);
            }
        }
        /// <summary>
        /// Each folder is deleted recursively and recreated empty; only cachedVideos is reset, and
        /// queues and downloadingVideos are left as they are.
        /// </summary>
        public void ClearAllCache()
        {
            // 清理封面
            if (Directory.Exists(coverSavePath))
            {
                Directory.Delete(coverSavePath, true);
                Directory.CreateDirectory(coverSavePath);
            }

            // 清理视频
            if (Directory.Exists(savePath))
            {
                Directory.Delete(savePath, true);
                Directory.CreateDirectory(savePath);
                cachedVideos.Clear();  // 清空内存缓存
            }
        }
        /// <summary>
        /// 从本地文件或默认路径加载封面图，并调用回调返回 Texture2D
        /// </summary>
        /// <param name="fileName">封面图文件名（不带扩展名）</param>
        /// <param name="callback">封面加载完成后的回调方法</param>
        /// <returns>协程迭代器</returns>
        public IEnumerator LoadCover(string fileName, Action<Texture2D> callback)
        {
            // Although an iterator, this never waits a frame: every path ends during the first
            // step, so the callback runs inside the StartCoroutine call.
            Texture2D cover = null;

            // 优先本地持久化路径加载
            string localCover = Path.Combine(ImageLoader2.getResPath(), "LiveVideoCovers", fileName + ".png");
            // If reading the PNG throws, LoadTextureFromFile returns null and the packaged JPG is
            // tried next.
            if (File.Exists(localCover))
            {
                cover = LoadTextureFromFile(localCover);
                if (cover != null)
                {
                    callback?.Invoke(cover);
                    yield break;
                }
            }

            // 兜底加载 StreamingAssets 中的 jpg 文件
            string packagedCover = Path.Combine(Application.streamingAssetsPath, "LiveVideoCovers", fileName + ".jpg");
            if (File.Exists(packagedCover))
            {
                try
                {
                    byte[] jpgData = File.ReadAllBytes(packagedCover);
                    // The 2x2 size is a placeholder; LoadImage resizes the texture to the decoded
                    // image.
                    cover = new Texture2D(2, 2);
                    cover.LoadImage(jpgData);
                }
                catch (Exception e)
                {
                    Debug.LogWarning($"LoadCover StreamingAssets读取失败: {fileName}, error: {e}");
                }
            }
            // 回调返回最终结果（可能为 null）
            callback?.Invoke(cover);
        }

        public static IEnumerator LoadVideoToPlayer(VideoPlayer player, string fileName, ImageLoader loader, Action<VideoPlayer> onComplete, bool play = true)
        {
            // The lambda below reassigns this captured local; when the path is cached the callback
            // runs synchronously, so isDone is already true before the wait loop, which otherwise
            // polls once per frame.
            var task = new { localPath = (string)null, isDone = false };
            LiveVideoManager.Instance.GetVideoLocalPath(fileName, result => { task = new { localPath = result, isDone = true }; });
            
            Debug.Log("LoadVideoToPlayer ------1------"+ task.isDone);                               // Wait for video path

            while (!task.isDone) yield return null;

            // An empty result means the download failed, was hard-cancelled or the file was
            // missing after a wait.
            if (string.IsNullOrEmpty(task.localPath))
            {
                onComplete?.Invoke(null);
                yield break;
            }

            // Check if player destroyed
            if (Unity.VisualScripting.UnityObjectUtility.IsDestroyed(player))
            {
                onComplete?.Invoke(null);
                yield break;
            }
            // --- Setup VideoPlayer URL ---
            player.source = VideoSource.Url;
            Debug.Log("LoadVideoToPlayer diaoyongyici: " + fileName);
            player.url = Application.platform == RuntimePlatform.Android && !Application.isEditor
                ? task.localPath
                : "file://" + task.localPath;
            player.isLooping = true;
            player.playOnAwake = false;

            // --- Create RenderTexture for UI ---
            int width = (int)loader.width;
            int height = (int)loader.height;

            // Sized from the loader's width and height truncated to int (389.7 becomes 389), with
            // no depth buffer; it is released here only when preparation fails.
            RenderTexture rt = new RenderTexture(width, height, 0);
            rt.Create();
            player.targetTexture = rt;

            // --- Update UI & loader ---
            if (!loader.isDisposed)
            {
                Debug.Log("LoadVideoToPlayer loader is isDisposed: ");
                // The UI shows the render texture at once, but the loader is flagged not loaded
                // until the player is prepared.
                loader.texture = new ImageLoadResult(rt);
                loader.m_bIsLoadOK = false;
            }

            // --- Step 2: Prepare video with timeout ---
            player.Prepare();

            // waited gains Time.deltaTime after each frame, so at 60 fps the three-second limit is
            // hit after about 180 frames.
            float timeout = 3f;
            float waited = 0f;

            while (!Unity.VisualScripting.UnityObjectUtility.IsDestroyed(player) && !player.isPrepared && waited < timeout)
            {
                yield return null;
                waited += Time.deltaTime;
            }

            // --- Handle destroyed mid-prepare ---
            if (Unity.VisualScripting.UnityObjectUtility.IsDestroyed(player))
            {
                onComplete?.Invoke(null);
                yield break;
            }

            // --- Handle timeout / prepare failed ---
            if (!player.isPrepared)
            {
                // Equals(null) uses Unity's null check, which also catches a destroyed texture.
                if (rt != null && !rt.Equals(null))
                {
                    rt.Release();
                }
                onComplete?.Invoke(null);
                yield break;
            }

            // --- Start video playback ---
            if (play)
                player.Play();
            else
                player.Pause();

            // --- Mark loader loaded ---
            if (!loader.isDisposed)
            {
                // Set only when the loader is still alive; onComplete then receives the prepared
                // player.
                loader.m_bIsLoadOK = true;
            }
            onComplete?.Invoke(player);
        }
		/// <summary>
        /// Get local video path, download with priority A/B
        /// </summary>
        /// <param name="fileName">File name (no extension)</param>
        /// <param name="priority">true=high priority A, false=low priority B</param>
        /// <param name="hardCancel">stop and clear the pending high priority queue before enqueuing</param>
        /// <param name="callback">callback with local path</param>
	    public void GetVideoLocalPath(string fileName, Action<string> callback, bool priority = true, int maxRetry = 3, bool hardCancel = false)
        {
            // The cache file is LiveVideos/<fileName>.mp4 under the resource path.
            string localPath = Path.Combine(savePath, fileName + ".mp4");

            // 已下载直接返回
            if (cachedVideos.Contains(fileName) && File.Exists(localPath))
            {
                // A cache hit calls back synchronously, before this method returns.
                callback?.Invoke(localPath);
                return;
            }

            // 正在下载中，防止重复
            if (downloadingVideos.Contains(fileName))
            {
                // Joins the running download regardless of priority or maxRetry; no second request
                // is queued.
                StartCoroutine(WaitDownloadAndReturnPath(fileName, callback));
                return;
            }

            // MaxRetry counts total attempts: 3 allows up to three requests, and 0 or less makes
            // none and reports failure.
            var task = new VideoDownloadRequest
            {
                FileName = fileName,
                LocalPath = localPath,
                Callback = callback,
                MaxRetry = maxRetry
            };

            // 只负责入队 + 启动对应队列
            if (priority)
            {
                // Stopping the worker abandons its current request mid-flight: that request is
                // taken out of downloadingVideos and its callback gets null, so later calls for
                // the same file download it again.
                if (hardCancel)
                {
                    if (workerCoroutineA != null)
                    {
                        StopCoroutine(workerCoroutineA);
                        workerCoroutineA = null;
                        // Remove returns false when that request already finished, so its callback
                        // is not called a second time.
                        if (currentTaskA != null && downloadingVideos.Remove(currentTaskA.FileName))
                            currentTaskA.Callback?.Invoke(null);
                    }
                    // Pending A requests are dropped and their callbacks are never invoked.
                    queueA.Clear();
                }

                queueA.Enqueue(task);
                // A new request waits behind any already queued; a worker starts only when none is
                // running.
                if (workerCoroutineA == null)
                    workerCoroutineA = StartCoroutine(ProcessQueueA());
            }
            else
            {
                // B runs alongside A and shares the same sets, so a file taken by one worker makes
                // the other's later request for it wait.
                queueB.Enqueue(task);
                if (workerCoroutineB == null)
                    workerCoroutineB = StartCoroutine(ProcessQueueB());
            }
        }
        /// <summary>
        /// Success is judged by the file on disk, not by cachedVideos.
        /// </summary>
        private IEnumerator WaitDownloadAndReturnPath(string fileName, Action<string> callback)
        {
            while (downloadingVideos.Contains(fileName))
                yield return null;

            string localPath = Path.Combine(savePath, fileName + ".mp4");
            callback?.Invoke(File.Exists(localPath) ? localPath : null);
        }

        // ========================
        // 队列A（高优先级，可被硬停断清空）
        // ========================
        private IEnumerator ProcessQueueA()
        {
            // Requests added while a download is running are picked up by this same loop.
            while (queueA.Count > 0)
            {
                currentTaskA = queueA.Dequeue();
                yield return DownloadVideoInternal(currentTaskA);
            }
            workerCoroutineA = null;
        }

        // ========================
        // 队列B（低优先级）
        // ========================
        private IEnumerator ProcessQueueB()
        {
            while (queueB.Count > 0)
            {
                var task = queueB.Dequeue();
                yield return DownloadVideoInternal(task);
            }
            workerCoroutineB = null;
        }
        
        private IEnumerator DownloadVideoInternal(VideoDownloadRequest task)
        {
            // 已存在直接返回
            if (cachedVideos.Contains(task.FileName) && File.Exists(task.LocalPath))
            {
                // Two requests for one file can both be queued before either starts; the later one
                // finds the cached file here and returns at once.
                task.Callback?.Invoke(task.LocalPath);
                yield break;
            }

            // Marked before the first yield so concurrent GetVideoLocalPath calls see the download
            // as in flight.
            downloadingVideos.Add(task.FileName);

            // The encrypted download goes to a side file; LocalPath is written only by decryption.
            string tempDownloadPath = task.LocalPath + ".downloading";
            string url =  $"{videoBaseUrl}LiveAlbums/{task.FileName}.mp4";
            // DownloadHandlerFile is created with append set to false, so each attempt starts the
            // side file afresh; a leftover side file from an earlier run is removed as well.
            if (File.Exists(tempDownloadPath))
                File.Delete(tempDownloadPath);

            int retryCount = 0;
            bool success = false;

            while (retryCount < task.MaxRetry)
            {
                retryCount++;

                using (var request = UnityEngine.Networking.UnityWebRequest.Get(url))
                {
                    request.downloadHandler =
                        new UnityEngine.Networking.DownloadHandlerFile(tempDownloadPath, false);

                    // Yields until the request completes or fails.
                    yield return request.SendWebRequest();

                    if (request.result == UnityEngine.Networking.UnityWebRequest.Result.Success)
                    {
                        // 删除旧加密文件
                        if (File.Exists(task.LocalPath))
                        {
                            // Any existing output is removed so decryption writes a fresh file.
                            File.Delete(task.LocalPath);
                        }
                        // 解密
                        Debug.Log("[DownloadVideo] 下载成功，开始解密视频 " + task.FileName);
                        try
                        {
                            VideoFileCrypto.DecryptFile(tempDownloadPath, task.LocalPath);
                        }
                        catch (Exception e)
                        {
                            Debug.LogWarning($"视频解密失败: {task.FileName}, {e.Message}");
                            // A decryption failure ends the attempts at once, leaving success
                            // false.
                            break;
                        }
                        Debug.Log("[DownloadVideo] 解密完成，保存路径：" + task.LocalPath);
                        cachedVideos.Add(task.FileName);
                        success = true;
                        break;
                    }
                    else
                    {
                        Debug.LogWarning($"视频下载失败（第 {retryCount} 次）: {task.FileName}, {request.error}");
                        // Failed attempts are spaced by one second but not after the last: with
                        // MaxRetry 3 and all failing, three requests and two pauses.
                        if (retryCount < task.MaxRetry)
                            yield return new WaitForSeconds(1f);
                    }
                }
            }

            if (!success)
            {
                Debug.LogError("视频下载失败，超过最大重试次数：" + task.FileName);
                if (File.Exists(tempDownloadPath))
                {
                    File.Delete(tempDownloadPath);
                }
            }

            // The entry is removed before the callback so waiters see the end of the download on
            // their next poll; the callback gets null on failure.
            downloadingVideos.Remove(task.FileName);
            task.Callback?.Invoke(success ? task.LocalPath : null);
            CleanupScheduler.RequestCleanup();
        }

        /// <summary>
        /// Starts LoadCover, which finishes during this call, then queues a request for
        /// ImageLoader2; onComplete is handed to both.
        /// </summary>
        public void GetVideoCover(ImageLoader loader, string fileName, Action<Texture2D> onComplete)
        {
            StartCoroutine(LoadCover(fileName, onComplete));
            coverLoadQueue.Enqueue(new CoverRequest { FileName = fileName, Callback = onComplete });
            if (!isProcessingCover)
            {
                ProcessCoverQueue(loader);
            }
        }
        private void ProcessCoverQueue(ImageLoader loader)
        {
            // The loop is synchronous, so the flag is true only within this call and every queued
            // request uses the loader passed in now.
            isProcessingCover = true;

            while (coverLoadQueue.Count > 0)
            {
                var task = coverLoadQueue.Dequeue();
                StartLoadCoverTask(loader, task.FileName, task.Callback);
            }

            isProcessingCover = false;
        }
        private void StartLoadCoverTask(ImageLoader loader, string fileName, Action<Texture2D> onComplete)
        {
            // The "as" cast gives null when the native texture is not a Texture2D.
            void callbackAdapter(ImageLoadResult loaded) { onComplete?.Invoke(loaded.nativeTexture as Texture2D); }
            // Uses the remote folder "LiveAlbums/" and the local folder "LiveVideoCovers", the
            // same names as the video and cover paths above.
            ImageLoader2.SetImgLoader(loader, fileName, callbackAdapter, "LiveAlbums/", "LiveVideoCovers", true, false, false);
        }

        /// <summary>
        /// Renders one frame of a video into a 389x583 texture on a temporary player without audio,
        /// saves it as PNG where LoadCover looks first, and destroys the player object.
        /// </summary>
        private IEnumerator PlayVideoAndCapture(string fileName,string url, Action<Texture2D> callback)
        {
            GameObject tempVideoObj =
                new GameObject("LiveVideoCoverExtractor_" + fileName);
            VideoPlayer tempPlayer =
                tempVideoObj.AddComponent<VideoPlayer>();
            tempPlayer.audioOutputMode = VideoAudioOutputMode.None;
            tempPlayer.source = VideoSource.Url;
            tempPlayer.url =
                Application.platform == RuntimePlatform.Android && !Application.isEditor
                    ? url
                    : $"file://{url}";
            tempPlayer.isLooping = false;
            tempPlayer.playOnAwake = false;
            
            RenderTexture renderTexture =
                new RenderTexture(389, 583, 0);
            tempPlayer.targetTexture = renderTexture;
            tempPlayer.Prepare();

            float timeout = 5f; // 最大等待视频准备的时间（秒）
            float elapsed = 0f;
            // Gives preparation up to five seconds of scaled time before the callback gets null.
            while (!tempPlayer.isPrepared && elapsed < timeout)
            {
                elapsed += Time.deltaTime;
                yield return null;
            }

            if (!tempPlayer.isPrepared)
            {
                Debug.LogWarning($"LiveVideoManager: Video '{fileName}' prepare timeout.");
                Destroy(tempVideoObj);
                callback?.Invoke(null);
                yield break;
            }
            tempPlayer.Pause();
            // Waiting for the end of the frame lets the paused frame reach the render texture
            // before it is read.
            yield return new WaitForEndOfFrame();

            Texture2D result = ReadRenderTextureToTexture2D(tempPlayer);
            
            SaveCoverAsPNG(fileName, result);
            callback?.Invoke(result);

            Destroy(tempVideoObj);
        }

        private Texture2D ReadRenderTextureToTexture2D(VideoPlayer vp)
        {
            RenderTexture rt = vp.targetTexture;
            // ReadPixels copies from RenderTexture.active, so the target is made active first and
            // reset to null afterwards.
            RenderTexture.active = rt;

            // RGB24 without mipmaps drops alpha; Apply uploads the read pixels so the texture can
            // be drawn.
            Texture2D texture = new Texture2D(rt.width, rt.height, TextureFormat.RGB24, false);
            texture.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
            texture.Apply(); // 必须加

            RenderTexture.active = null;
            vp.Stop(); // 停止播放释放资源
            
            vp.targetTexture = null;

            return texture;
        }

        private void SaveCoverAsPNG(string fileName, Texture2D texture)
        {
            try
            {
                // Overwrites any earlier cover of that name; failures are logged, not thrown.
                byte[] pngData = texture.EncodeToPNG();
                string pngPath = Path.Combine(coverSavePath, fileName + ".png");
                File.WriteAllBytes(pngPath, pngData);
            }
            catch (Exception e)
            {
                Debug.LogWarning(String.Format("Save cover PNG failed for '{0}': {1}", fileName, e));
            }
        }

        /// <summary>
        /// Returns null only when reading the file or creating the texture throws.
        /// </summary>
        private Texture2D LoadTextureFromFile(string filePath)
        {
            try
            {
                byte[] pngBytes = File.ReadAllBytes(filePath);
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(pngBytes);
                return tex;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Checks only the file on disk, ignoring cachedVideos and downloads in progress.
        /// </summary>
        public bool ExistVideo(string fileName)
        {
            string localPath = Path.Combine(savePath, fileName + ".mp4");
            return File.Exists(localPath);
        }
    }
}

/// <summary>
/// One queued download; Callback receives the decrypted path or null.
/// </summary>
internal class VideoDownloadRequest
{
    public Action<string> Callback;
    public string FileName;
    public string LocalPath;
    public int MaxRetry;
}

/// <summary>
/// A pending cover request, drained by ProcessCoverQueue.
/// </summary>
internal class CoverRequest
{
    public Action<Texture2D> Callback;
    public string FileName;
}
