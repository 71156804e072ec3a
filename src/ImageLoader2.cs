/*
 * Loads, caches and shows images for UI loaders and for the game background sprite. Atlas sprites
 * and avatars are kept in static dictionaries. Album images are stored encrypted under a versioned
 * folder in persistent data, downloaded when missing, decrypted to a temporary cache file and read
 * back as textures. Downloads go through one of two static queues: a priority queue drained by
 * ProcessQueue with up to maxConcurrent ProcessSingleTask coroutines, or a serial queue drained by
 * ProcessDecryptionQueue. Both queues end in DownloadImage, which saves the file and then hands it
 * to LoadTexture, and LoadTexture tracks the newest request per loader in currentRequests. A small
 * material pool swaps blur and normal materials on loaders, and further helpers save decrypted
 * images or videos to the device album.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.Networking;
using System.Collections.Generic;
using UnityEngine.Video;
using System.IO;
using System.Linq;
using System.Diagnostics;
public class ImageLoader2
{
    /// <summary>
    /// Keyed by path and name joined with no separator, so "Atlas.Item" plus "102_normal" becomes
    /// "Atlas.Item102_normal". Nothing here removes entries.
    /// </summary>
    private static readonly Dictionary<string, ImageLoadResult> loadedSpriteDic = new Dictionary<string, ImageLoadResult>();
    /// <summary>
    /// Gallery results keyed by image ID. GetGalleryLocal adds an entry only after a local file has
    /// loaded into a texture.
    /// </summary>
    private static readonly Dictionary<int, ImageLoadResult> galleryLoadedSpriteDic = new Dictionary<int, ImageLoadResult>();
    /// <summary>
    /// Avatar results keyed by avatar ID, shared by SetAvatarToLoader and GetFaceBookAvatar. Key 0
    /// is the player's own avatar, read by GetSelfFaceBookAvatar.
    /// </summary>
    private static readonly Dictionary<int, ImageLoadResult> avatarLoadedSpriteDic = new Dictionary<int, ImageLoadResult>();
    /// <summary>
    /// 图片URL
    /// </summary>
    public static string imgUrl = "";
    /// <summary>
    /// Serial queue filled by EnqueueGamebgLoad and drained one task at a time by
    /// ProcessDecryptionQueue.
    /// </summary>
    private static readonly Queue<LoadTask> _decryptQueue = new Queue<LoadTask>();
    /// <summary>
    /// Priority queue filled by EnqueueTask, which skips a task whose file name is already queued.
    /// </summary>
    private static readonly Queue<LoadTask> _queue = new Queue<LoadTask>();
    /// <summary>
    /// Upper bound on how many ProcessSingleTask coroutines ProcessQueue keeps running at once.
    /// </summary>
    private static int maxConcurrent = 3;      // 最大并发数
    /// <summary>
    /// Incremented when ProcessQueue starts a task and decremented when ProcessSingleTask finishes
    /// it. ProcessQueue runs until this is zero and the queue is empty.
    /// </summary>
    private static int currentRunning = 0;     // 当前正在执行数量
    // 存放每个 Loader 当前请求的 UnityWebRequest（防止重复加载覆盖）
    private static readonly Dictionary<ImageLoader, UnityWebRequest> currentRequests = new Dictionary<ImageLoader, UnityWebRequest>();
    // 队列任务结构体
    private class LoadTask
    {
        /// <summary>
        /// May be null, as in setGamebg. In that case DownloadImage loads a texture after saving
        /// only when IsGameBg is set.
        /// </summary>
        public ImageLoader Loader;
        /// <summary>
        /// Name without extension. ".jpg" is appended for both the URL and the local paths, and
        /// EnqueueTask compares this field alone to detect duplicates.
        /// </summary>
        public string FileName;
        /// <summary>
        /// Server path segment placed between imgUrl and the file name, with no separator added,
        /// e.g. "LevelAlbums/".
        /// </summary>
        public string Folder;
        public System.Action<ImageLoadResult> Callback;
        /// <summary>
        /// Subfolder under getResPath() for the encrypted file, and under the temporary cache for
        /// the decrypted copy.
        /// </summary>
        public string LocalFolder;
        /// <summary>
        /// EnqueueGamebgLoad does not set this, so tasks on the serial queue keep false. Only
        /// SetImgLoader passes it through.
        /// </summary>
        public bool IsGameBg; // 🆕 标记是否游戏背景
    }
    /// <summary>
    /// Handle of the running ProcessDecryptionQueue. It returns to null when that queue drains, so
    /// the next enqueue starts a new coroutine.
    /// </summary>
    private static Coroutine _coroutine;
    /// <summary>
    /// Handle of the running ProcessDecryptionQueue's counterpart, ProcessQueue. SetImgLoaders
    /// stops it so a batch can replace the pending tasks.
    /// </summary>
    private static Coroutine _queueCoroutine;

    /// <summary>
    /// 本地相册图片设置
    /// </summary>
    /// <param name="loader"></param>
    /// <param name="fileName"></param>
    /// <param name="callback"></param>
    /// <param name="folder">服务器文件夹</param>
    /// <param name="localFolder">本地文件夹</param>
    static void EnqueueGamebgLoad(ImageLoader loader, string fileName, System.Action<ImageLoadResult> callback, string folder, string localFolder)
    {
        // Builds a task with IsGameBg left false, so DownloadImage loads the texture for it only
        // if a loader was given.
        _decryptQueue.Enqueue(new LoadTask
        {
            Loader = loader,
            FileName = fileName,
            Folder = folder,
            Callback = callback,
            LocalFolder = localFolder
        });
 
        // Only one drain coroutine runs at a time. Tasks added while it runs are picked up by its
        // loop.
        if (_coroutine == null)
        {
            _coroutine = CoroutineHost.StartCoroutine(ProcessDecryptionQueue());
        }
    }
    /// <summary>
    /// Found by name once and then reused. If the object is missing, each call repeats the search
    /// and logs an error.
    /// </summary>
    static SpriteRenderer gameBgRenderer;

    /// <summary>
    /// The sprite this method created last time, kept so it can be destroyed when replaced.
    /// </summary>
    static Sprite oldSprite = null;
    /// <summary>
    /// The previous load result, disposed once a newer background is shown.
    /// </summary>
    static ImageLoadResult temp_m_gameBgMaterial = null;
    public static void setGamebg(string fileName)
    {
        if (gameBgRenderer == null)
        {
            GameObject gameBg = GameObject.Find("game_bg");
            if (gameBg == null)
            {
                UnityEngine.Debug.LogError("找不到名为 'game_bg' 的 GameObject！");
                return;
            }

            gameBgRenderer = gameBg.GetComponent<SpriteRenderer>();
            if (gameBgRenderer == null)
            {
                UnityEngine.Debug.LogError("'game_bg' 上没有找到 SpriteRenderer 组件！");
                return;
            }
        }
        // Returns early when the shown texture already carries this name. This works because the
        // callback below names each texture after its file name.
        if (gameBgRenderer && gameBgRenderer.sprite && gameBgRenderer.sprite.texture.name == fileName)
        {
            return;
        }
        // 加载新的 Sprite
        SetImgLoader(null, fileName, (a) =>
        {
            // The load passes no loader and sets isGameBg. LoadTexture therefore reaches this
            // callback through its isGameBg branch, whether the file was already on disk or was
            // first downloaded by DownloadImage.
            if (a != null && a.nativeTexture != null)
            {
                UnityEngine.Debug.Log("背景图片加载成功！");

                Texture2D texture = a.nativeTexture as Texture2D;
                if (texture == null)
                {
                    UnityEngine.Debug.LogError("NTexture 转换失败！");
                    return;
                }

                // Lets the early return above recognize this image on the next call with the same
                // name.
                texture.name = fileName;

                // 从Texture2D创建新的Sprite
                Sprite newSprite = UnityEngine.Sprite.Create(
                    texture,
                    new Rect(0, 0, texture.width, texture.height),
                    new Vector2(0.5f, 0.5f)
                );

                // 先赋值背景
                gameBgRenderer.sprite = newSprite;

                // 释放旧资源
                if (temp_m_gameBgMaterial != null)
                {
                    // The previous result is released only after the renderer has switched to the
                    // new sprite, so the texture being disposed is no longer shown.
                    temp_m_gameBgMaterial.Dispose();
                    temp_m_gameBgMaterial = null;
                }

                if (oldSprite != null)
                {
                    // Only sprites created here are tracked and destroyed, never a sprite the
                    // renderer held before the first call.
                    UnityEngine.Object.Destroy(oldSprite);
                    oldSprite = null;
                }

                // 保存引用
                temp_m_gameBgMaterial = a;   // 这个是有 Dispose() 的类对象
                oldSprite = newSprite;       // 注意：记录自己创建的，不是 texture.originalSprite

                // 适配屏幕大小
                var originalSize = gameBgRenderer.sprite.bounds.size;
                // Scales the sprite to a width of 64 world units, with the height scaled by the
                // same factor to keep the aspect ratio. For example, a 1080-pixel-wide texture at
                // Sprite.Create's default 100 pixels per unit is 10.8 units wide, which gives a
                // factor of about 5.93.
                float scaleFactor = 64 / originalSize.x;
                gameBgRenderer.transform.localScale = new Vector3(scaleFactor, scaleFactor, 1f);
            }
            else
            {
                UnityEngine.Debug.LogError("背景图片加载失败！");
            }
        }, "LevelAlbums/", "LevelAlbums", true, false, true); // ✅ 设置为游戏背景
    }

    /// <summary>
    /// 获取图集图片
    /// </summary>
    /// <param name="path">存储路径</param>
    /// <param name="name">封包的资源命名</param>
    /// <param name="action">回调</param>
    public static void GetNTexture(string path, string name, UnityEngine.Events.UnityAction<ImageLoadResult> action)
    {
        // On a cache hit the action runs at once. On a miss the sprite is loaded through
        // AssetLoader and cached, and a null sprite leaves the action uncalled and nothing cached.
        ImageLoadResult spr;
        if (!loadedSpriteDic.TryGetValue(path + name, out spr))
        {
            try
            {
                SingletonBase<AssetLoader>.Instance.LoadSprite(path, name, (sprite) =>
                {
                    if (sprite != null)
                    {
                        spr = new ImageLoadResult(sprite);
                        action?.Invoke(spr);
                        // TryAdd keeps the first cached result when two misses for the same key
                        // both complete. The later caller still receives its own wrapper.
                        loadedSpriteDic.TryAdd(path + name, spr);
                    }

                }, true);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e);
            }
        }
        else
        {
            action?.Invoke(spr);
        }
    }

    /// <summary>
    /// 获取自己的头像缓存
    /// </summary>
    /// <param name="action"></param>
    public static void GetSelfFaceBookAvatar(Action<ImageLoadResult> action)
    {
        // Only a cached key 0 triggers the action. On a miss the action is not invoked at all.
        if (avatarLoadedSpriteDic.TryGetValue(0, out ImageLoadResult spr))
        {
            action?.Invoke(spr);
        }
    }
    /// <summary>
    /// 设置头像
    /// </summary>
    /// <param name="avatarId"></param>
    /// <param name="_GLoader"></param>
    public static void SetAvatarToLoader(int avatarId, ImageLoader _GLoader, bool IsNeedDefAvatar = true)
    {
        // Avatar IDs fall into three ranges. 0 is the player's own avatar, above 100 is a photo
        // file read by GetFaceBookAvatar, and any other ID is a sprite named after the ID in the
        // "Atlas.Avatar" atlas. A cached ID is applied directly.
        ImageLoadResult spr;
        if (!avatarLoadedSpriteDic.TryGetValue(avatarId, out spr))
        {
            try
            {
                UnityEngine.Sprite sprite = null;
                if (avatarId == 0)
                {
                    // A player who is not logged in gets avatar 1, which the recursive call loads
                    // from the atlas.
                    if (!LocalConfig.ReadBool("IsLogin", false))
                    {
                        avatarId = 1;
                        SetAvatarToLoader(avatarId, _GLoader);
                        return;
                    }
                    // With a saved avatar URL, only the cached key-0 result is applied. If that
                    // key is not cached, the callback never runs and the loader keeps its current
                    // image.
                    if (!StringUtil.IsNullOrWhiteSpace(LocalConfig.ReadString("AvatarUrl")))
                    {
                        GetSelfFaceBookAvatar((_sprite) =>
                        {
                            if (_GLoader != null)
                            {
                                if (_sprite != null)
                                {
                                    _GLoader.texture = _sprite;
                                }
                                else
                                {
                                    _GLoader.url = "ui://pmf3wbjicxrg4";
                                }
                            }
                        });
                    }
                    else
                    {
                        // Without a saved URL the loader shows the same fixed default image this
                        // method uses on every fallback.
                        _GLoader.url = "ui://pmf3wbjicxrg4";
                    }
                }
                else if (avatarId > 100)
                {
                    // Shows the default first while the photo loads, unless the caller turns that
                    // off.
                    if (IsNeedDefAvatar)
                    {
                        _GLoader.url = "ui://pmf3wbjicxrg4";
                    }
                    GetFaceBookAvatar(avatarId, (_sprite) =>
                    {
                        if (_GLoader != null)
                        {
                            if (_sprite == null)
                            {
                                _GLoader.url = "ui://pmf3wbjicxrg4";
                                return;
                            }
                            _GLoader.texture = _sprite;
                        }
                    });
                }
                else
                {
                    // The atlas sprite is wrapped, shown and cached when LoadSprite calls back.
                    SingletonBase<AssetLoader>.Instance.LoadSprite("Atlas.Avatar", avatarId.ToString(), (loadedSprite) =>
                    {
                        sprite = loadedSprite;
                        ImageLoadResult newSpr = new ImageLoadResult(sprite);
                        _GLoader.texture = newSpr;
                        avatarLoadedSpriteDic.Add(avatarId, newSpr);
                    }, true);
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e);
            }
        }
        else
        {
            _GLoader.texture = spr;
        }
    }
    /// <summary>
    /// Reads persistentDataPath/Avatar/{id}.jpg through LoadLocalTexture and does not download it.
    /// Success is cached, and the ContainsKey check covers another request for the same ID
    /// finishing first. A missing or unreadable file gives null and is not cached, so a later call
    /// tries again.
    /// </summary>
    public static void GetFaceBookAvatar(int avatarId, System.Action<ImageLoadResult> action)
    {
        IEnumerator GetPhoto(int avatarId, System.Action<Texture> action)
        {
            yield return LoadLocalTexture($"Avatar/{avatarId}.jpg", action);
        }
        ImageLoadResult spr;
        if (!avatarLoadedSpriteDic.TryGetValue(avatarId, out spr))
        {
            // This coroutine runs on a singleton manager's MonoBehaviour, while the rest of this
            // class starts coroutines through CoroutineHost.
            GartaZa.SingletonUnity<GartaZa.HallManager>.Instance.StartCoroutine(GetPhoto(avatarId, (_sprite) =>
            {
                if (_sprite == null)
                {
                    action?.Invoke(null);
                    return;
                }
                spr = new ImageLoadResult(_sprite);
                if (!avatarLoadedSpriteDic.ContainsKey(avatarId))
                {
                    avatarLoadedSpriteDic.Add(avatarId, spr);
                }
                action?.Invoke(spr);
            }));
        }
        else
        {
            action?.Invoke(spr);
        }
    }
    public static void GetGalleryLocal(int imageID, System.Action<ImageLoadResult> action)
    {
        ImageLoadResult spr;
        if (!galleryLoadedSpriteDic.TryGetValue(imageID, out spr))
        {
            // For ID 7 the Resources path checked is "Atlas/Gallery/7". Only when no such asset
            // exists does the network path below run.
            string path = $"Gallery/{imageID}";
            if (!Resources.Load("Atlas/" + path))
            {
                // After a successful download, the image is read back from persistentDataPath
                // using the same relative path plus ".jpg".
                CoroutineHost.StartCoroutine(GetGalleryFromNet(imageID, (success) =>
                {
                    if (success)
                    {
                        CoroutineHost.StartCoroutine(LoadLocalTexture(path + ".jpg", (_sprite) =>
                        {
                            if (_sprite == null)
                            {
                                action?.Invoke(null);
                                return;
                            }
                            ImageLoadResult result = new ImageLoadResult(_sprite);
                            // TryAdd tolerates another request for the same ID having cached its
                            // result first.
                            galleryLoadedSpriteDic.TryAdd(imageID, result);
                            action?.Invoke(result);
                        }));
                        return;
                    }
                    // A failed download reports null.
                    action?.Invoke(null);
                }));
                return;
            }
        }
        else
        {
            action?.Invoke(spr);
        }
    }

    /// <summary>
    /// 获取相册图片资源
    /// </summary>
    /// <param name="imageID"></param>
    /// <param name="action"></param>
    public static IEnumerator GetGalleryFromNet(int imageID, Action<bool> action = null)
    {
        // ID 0 reports success without any download. GetGalleryLocal then tries Gallery/0.jpg and
        // reports null if that file is absent.
        if (imageID == 0)
        {
            action?.Invoke(true);
            yield break;
        }

        // No separator is inserted after the CDN base, so ID 12 becomes the base followed by
        // "gallery/12.jpg".
        string url = $"{PrivoVel.Common.Base.SingletonMonoBehaviour<PrivoVel.NetKit.LoginKit>.Instance.CurrentLoginResult.CdnURL}gallery/{imageID}.jpg";
        yield return DownloadToAppSave("Gallery", imageID, url, action);
    }

    /// <summary>
    /// 下载图片并保存到应用目录
    /// </summary>
    private static IEnumerator DownloadToAppSave(string type, int imgId, string imgUrl, Action<bool> action = null)
    {
        // Type "Gallery" and ID 12 give "{save path}/Gallery/12.jpg". An existing file counts as
        // success with no request, so a stored file is never fetched again.
        string filePath = $"{GameUtils.GetAppSavePath()}/{type}/{imgId}.jpg";
        FileInfo fileInfo = new FileInfo(filePath);
        if (fileInfo.Exists)
        {
            action?.Invoke(true);
            yield break;
        }
        UnityWebRequest www = UnityWebRequest.Get(imgUrl);
        yield return www.SendWebRequest();
        // Connection and protocol errors report false and write nothing.
        if (www.result == UnityWebRequest.Result.ConnectionError || www.result == UnityWebRequest.Result.ProtocolError)
        {
            action?.Invoke(false);
        }
        else
        {
            var data = www.downloadHandler.data;
            string folderPath = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            if (fileInfo.Exists)
            {
                yield break;
            }
            // Writes the whole response body in one go and then reports success.
            FileStream txt = fileInfo.Create();
            txt.Write(data, 0, data.Length);
            txt.Close();
            txt.Dispose();
            action?.Invoke(true);
        }
    }

    /// <summary>
    /// 加载本地图片
    /// </summary>
    private static IEnumerator LoadLocalTexture(string imagePath, Action<Texture> action)
    {
        string filePath = Application.persistentDataPath + "/" + imagePath;
        if (!new FileInfo(filePath).Exists)
        {
            action?.Invoke(null);
            yield break;
        }
        UnityWebRequest uwr = UnityWebRequestTexture.GetTexture("file://" + filePath);
        yield return uwr.SendWebRequest();
        if (uwr.result == UnityWebRequest.Result.ConnectionError || uwr.result == UnityWebRequest.Result.ProtocolError)
        {
            action?.Invoke(null);
            yield break;
        }
        Texture2D texture = DownloadHandlerTexture.GetContent(uwr);
        action?.Invoke(texture);
    }
    /// <summary>
    /// IDs 102 and 106 use a "_normal" variant, so 102 looks up "102_normal" while 5 looks up "5".
    /// The results are cached through GetNTexture.
    /// </summary>
    public static void GetItemIcon(int itemId, UnityEngine.Events.UnityAction<ImageLoadResult> action = null)
    {
        string path = "Atlas.Item";
        string name = itemId.ToString();
        if (itemId == 102 || itemId == 106)
        {
            name += "_normal";
        }
        GetNTexture(path, name, action);
    }
    public static string GetBankIconUrl(string icon_name)
    {
        return $"ui://G002_main/{icon_name}";
    }
    public static void GetCardIcon(bool isLogo = false, UnityEngine.Events.UnityAction<ImageLoadResult> action = null)
    {
        // Always looks up "logo_default" in "Atlas.Pay" through the GetNTexture cache.
        string name = "logo_default";
        GetNTexture("Atlas.Pay", name, action);
    }

    public static void SetImageMosaic(ImageLoader loader, int num = 80)
    {
        // Builds a new material on each call instead of taking one from MaterialPool, and assigns
        // it straight to the loader with _BlockSize set to num (default 80).
        var mosaicShader = Resources.Load<UnityEngine.Shader>("GartaZaAssets/Shader/Mosaic");
        if (mosaicShader == null)
        {
            UnityEngine.Debug.LogError("找不到 Shader：Custom/Mosaic。请确保 shader 名称正确并已包含到构建中。");
            return;
        }

        var mosaicMaterial = new UnityEngine.Material(mosaicShader);
        mosaicMaterial.SetFloat("_BlockSize", num); // 强一点的像素效果
        loader.material = mosaicMaterial;
    }

    /// <summary>
    /// 设置模糊
    /// </summary>
    public static void SetImageBlur(ImageLoader loader)
    {
        // Loaders that are gone or have no texture are skipped.
        if (loader == null || loader.isDisposed) return;
        if (loader.texture == null) return;
        // An already-blurred loader returns here, so repeated calls do not churn the pool.
        if (loader.material?.name == "Custom/Blur") return;
        // 先归还上一个材质
        if (loader.material != null)
        {
            // The current material goes back to the pool before it is replaced. If the blur shader
            // is missing, GetBlur returns null and the loader is left with no material.
            MaterialPool.Return(loader.material);
        }

        // 获取一个新的可用材质
        loader.material = MaterialPool.GetBlur();
    }


    /// <summary>
    /// 取消模糊
    /// </summary>
    public static void CancelImageBlur(ImageLoader loader)
    {
        // Acts only when the loader's material is named "Custom/Blur", so a mosaic or normal
        // material stays in place.
        if (loader == null || loader.isDisposed) return;
        if (loader.texture == null) return;
        if (loader.material == null ||
            loader.material.name != "Custom/Blur")
            return;

        if (loader.material != null)
        {
            MaterialPool.Return(loader.material);
        }
        // Takes a pooled normal material or makes one from the default image shader. A missing
        // shader leaves the loader with no material.
        loader.material = MaterialPool.GetNormal();
    }

    /// <summary>
    /// Destroys only materials waiting in the pools. Materials still assigned to loaders are
    /// untouched.
    /// </summary>
    public static void ClearMaterialPool()
    {
        MaterialPool.Clear();
    }

    /// <summary>
    /// Two LIFO stacks of reusable materials. Get methods pop the most recently returned material
    /// or create a new one, and Return sorts a material by its shader name.
    /// </summary>
    private static class MaterialPool
    {
        // 材质对象池
        private static readonly Stack<UnityEngine.Material> blurPool = new Stack<UnityEngine.Material>();
        private static readonly Stack<UnityEngine.Material> normalPool = new Stack<UnityEngine.Material>();

        // 清理所有池中材质
        public static void Clear()
        {
            // Unity defers Destroy to the end of the frame, so destroying inside the loop is fine.
            // Clear then empties the stack.
            foreach (var mat in blurPool)
            {
                UnityEngine.Object.Destroy(mat);
            }
            blurPool.Clear();

            foreach (var mat in normalPool)
            {
                UnityEngine.Object.Destroy(mat);
            }
            normalPool.Clear();
        }
        public static void Return(UnityEngine.Material mat)
        {
            if (mat == null) return;

            // Sorts by shader name, so any shader containing "Blur" goes to the blur pool, a mosaic
            // one (made anew by each SetImageMosaic) is destroyed, and every other material goes
            // to the normal pool.
            if (mat.shader.name.Contains("Blur"))
            {
                blurPool.Push(mat);
            }
            else if (mat.shader.name.Contains("Mosaic"))
            {
                UnityEngine.Object.Destroy(mat);
            }
            else
            {
                normalPool.Push(mat);
            }
        }

        // 获取 Blur 材质
        public static UnityEngine.Material GetBlur()
        {
            // On a miss the shader is loaded from Resources each time, and null is returned if it
            // cannot be found.
            if (blurPool.Count > 0)
                return blurPool.Pop();

            var shader = Resources.Load<UnityEngine.Shader>("GartaZaAssets/Shader/Blur");
            if (shader == null)
                return null;

            return new UnityEngine.Material(shader);
        }

        // 获取普通材质
        public static UnityEngine.Material GetNormal()
        {
            if (normalPool.Count > 0)
                return normalPool.Pop();

            // Same pattern as GetBlur, but with the default image shader.
            var shader = Resources.Load<UnityEngine.Shader>("GartaZaAssets/Shader/FairyGUI/FairyGUI-Image");
            if (shader == null)
                return null;

            return new UnityEngine.Material(shader);
        }
    }
    /// <summary>
    /// 获取视频写到临时缓存
    /// </summary>
    public static IEnumerator WriteTempBeforeOpenCoroutine_()
    {
        // Decrypts album images into the temporary cache ahead of use. First it handles level
        // images before the current MultiModal level, then each unlocked image, and it yields a
        // frame after each one to spread the decryption work. Missing encrypted files make
        // GetDecryptedImagePath return null and are skipped, and the elapsed time is logged at the
        // end.
        Stopwatch sw = Stopwatch.StartNew();
        var configVal = ConfigManager.GetLevelUnlockConfig();
        var listFree = ConfigManager.GetFreeImageConfig();
        var listAd = ConfigManager.GetADImageConfig();
        var listSpecial = ConfigManager.GetSpecialImageConfig();
        var listVip = ConfigManager.GetVIPImageConfig();

        // With MultiModal at 5, configVal entries 0 to 3 are handled. A value of 1 or less handles
        // none.
        for (int i = 0; i < GameHelper.GetCommonModel().MultiModal - 1; i++)
        {
            ImageLoader2.GetDecryptedImagePath(configVal[i].Name, "LevelAlbums");
            yield return null;
        }
        var GetLevelUnlockListNew = GameData.LevelUnlockListNew.Value;
        for (int i = 0; i < GetLevelUnlockListNew.Count; i++)//解锁图片
        {
            // The type picks the config list (0 free, 1 ad, 2 special, 3 VIP), and config_index is
            // the position in that list. Any other type is skipped but still costs a frame.
            switch (GetLevelUnlockListNew[i].type)
            {
                case 0:
                    ImageLoader2.GetDecryptedImagePath(listFree[GetLevelUnlockListNew[i].config_index].Name, "LevelAlbums");
                    break;
                case 1:
                    ImageLoader2.GetDecryptedImagePath(listAd[GetLevelUnlockListNew[i].config_index].Name, "LevelAlbums");
                    break;
                case 2:
                    ImageLoader2.GetDecryptedImagePath(listSpecial[GetLevelUnlockListNew[i].config_index].Name, "LevelAlbums");
                    break;
                case 3:
                    ImageLoader2.GetDecryptedImagePath(listVip[GetLevelUnlockListNew[i].config_index].Name, "LevelAlbums");
                    break;
            }
            yield return null;
        }

        sw.Stop();
        UnityEngine.Debug.Log($"WriteTempBeforeOpen 协程执行耗时: {sw.ElapsedMilliseconds} 毫秒");
    }
    public static string getResPath()
    {
        // The stored version differs from the config version. The old version folder is deleted
        // with its contents and the new version is stored, e.g. stored "v1" and config "v2"
        // removes persistentDataPath/v1 and returns persistentDataPath/v2.
        if (!StringUtil.IsNullOrWhiteSpace(GameData.curResVersion.Value) && GameData.curResVersion.Value != ConfigManager.GetConfigResVersion())
        {
            string path_ = Path.Combine(Application.persistentDataPath, GameData.curResVersion.Value);
            if (Directory.Exists(path_))
                Directory.Delete(path_, true);

            GameData.curResVersion.Value = ConfigManager.GetConfigResVersion();
        }
        else if (StringUtil.IsNullOrWhiteSpace(
            GameData.curResVersion.Value))
            GameData.curResVersion.Value = ConfigManager.GetConfigResVersion();

        // With a blank config version the root folder is returned. If a non-blank version was
        // stored, the branch above has already deleted its folder and stored the blank value.
        if (StringUtil.IsNullOrWhiteSpace(ConfigManager.GetConfigResVersion()))
        {
            UnityEngine.Debug.LogError("获取资源路径失败");
            return Application.persistentDataPath;
        }
        // Every path builder in this class calls this method, so whichever call comes first after
        // a version change does the cleanup. Later calls just combine the path.
        return Path.Combine(Application.persistentDataPath, ConfigManager.GetConfigResVersion());
    }

    /// <summary>
    /// 保存视频到相册
    /// </summary>
    public static void SaveVideoToAlbum(string fileName, System.Action onSuccess = null)
    {
        try
        {
            // fileName "a" gives "{resource path}/LiveVideos/a.mp4". That path is handed to the
            // native bridge as it is, and errors, including those from getResPath, are logged.
            string encryptedFolder = "LiveVideos";
            string encryptedPath = Path.Combine(getResPath(), encryptedFolder, fileName + ".mp4");
            NativeBridge.SaveVideoWithCustomDate(encryptedPath);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("保存加密视频到相册失败: " + e.Message);
        }
    }

    /// <summary>
    /// 保存图片到相册
    /// </summary>
    public static void SaveImageToAlbum(string fileName, string encryptedFolder, System.Action onSuccess = null)
    {
        try
        {
            // The whole file is decrypted in memory, written to temporaryCachePath as
            // "{name}_temp.jpg" and handed to the native bridge. The temporary file stays there
            // and is overwritten on the next save of the same name.
            string encryptedPath = Path.Combine(getResPath(), encryptedFolder, fileName + ".jpg");

            if (!File.Exists(encryptedPath))
            {
                UnityEngine.Debug.LogWarning("加密图片不存在: " + encryptedPath);
                return;
            }
            // 解密
            byte[] decryptedData = VideoFileCrypto.DecryptFileToBytes(encryptedPath);

            // 写入本地缓存目录
            string tempSavePath = Path.Combine(
                Application.temporaryCachePath,
                fileName + "_temp.jpg"
            );

            File.WriteAllBytes(tempSavePath, decryptedData);

            // 保存到手机相册
            NativeBridge.SaveImageWithCustomDate(tempSavePath);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("保存加密图片到相册失败: " + e.Message);
        }
    }

    /// <summary>
    /// 加载视频到播放器
    /// </summary>
    public static void SetVideoLoader(VideoPlayer player, ImageLoader loader, string fileName, System.Action<VideoPlayer> action = null, bool play = true)
    {
        // Loading is delegated to the live video manager, and play is passed along. On failure the
        // given player goes back to VideoPlayerPool and the action receives null.
        CoroutineHost.StartCoroutine(GartaZa.LiveVideoManager.LoadVideoToPlayer(player, fileName, loader, (videoPlayer) =>
        {
            UnityEngine.Debug.Log("RendererList------视频加载成功！-" + fileName);
            UnityEngine.Debug.Log("[绑定播放器 EnqueueLoad]=========1=== ");
            if (videoPlayer != null)
            {
                UnityEngine.Debug.Log("视频加载成功！");
                action?.Invoke(videoPlayer);
                return;
            }
            UnityEngine.Debug.Log("视频加载失败！");
            VideoPlayerPool.Instance.ReturnPlayer(player);
            action?.Invoke(null);
        }, play));
    }

    /// <summary>
    /// 等待视频准备完成
    /// </summary>
    private static IEnumerator WaitVideoReady(VideoPlayer player, System.Action onReady)
    {
        // Polls once per frame with no timeout, so a player that never prepares keeps this
        // coroutine running.
        while (!player.isPrepared)
        {
            yield return null;
        }
        onReady?.Invoke();
    }

    public static void SetImgLoaders(List<(ImageLoader loader, string fileName, Action<ImageLoadResult> callback, string folder, string localFolder)> tasks)
    {
        // Replaces the pending priority queue with this batch. Tasks already started by
        // ProcessSingleTask keep running and still decrement currentRunning, so they count against
        // the limit of the restarted ProcessQueue.
        UnityEngine.Debug.Log($"[BatchSetImgLoader] 收到 {tasks.Count} 个任务");

        if (_queueCoroutine != null)
        {
            CoroutineHost.StopCoroutine(_queueCoroutine);
            _queueCoroutine = null;
        }

        _queue.Clear();

        // Local files are not checked here, unlike in SetImgLoader; DownloadImage loads an
        // existing file without downloading it. Entries that repeat a file name collapse into the
        // first one.
        foreach (var t in tasks)
        {
            EnqueueTask(new LoadTask
            {
                Loader = t.loader,
                FileName = t.fileName,
                Folder = t.folder,
                Callback = t.callback,
                LocalFolder = t.localFolder,
                IsGameBg = false
            }, true); // 批量加载统一后端入队
        }

        // For a non-empty batch EnqueueTask has already started the coroutine. This start only
        // happens for an empty list, where ProcessQueue ends at once unless earlier tasks are
        // still running.
        if (_queueCoroutine == null)
        {
            _queueCoroutine = CoroutineHost.StartCoroutine(ProcessQueue());
        }
    }

    /// <summary>
    /// 加载本地图片，本地不存在时加入下载队列
    /// </summary>
    /// <param name="loader"></param>
    /// <param name="fileName"></param>
    /// <param name="isLoad"></param>
    public static void SetImgLoader(ImageLoader loader, string fileName, System.Action<ImageLoadResult> callback, string folder, string localFolder, bool priority = true, bool isLoad = false, bool isGameBg = false)
    {
        // For localFolder "LevelAlbums" and fileName "p1" the path is "{resource
        // path}/LevelAlbums/p1.jpg". A local hit loads at once and bypasses both queues and the
        // concurrency limit.
        string localPath = Path.Combine(getResPath(), localFolder, fileName + ".jpg");
        if (File.Exists(localPath))
        {
            UnityEngine.Debug.Log($"[SetImgLoader] 本地存在，直接加载 {fileName} localPath：{localPath}");
            CoroutineHost.StartCoroutine(LoadTexture(fileName, loader, callback, localFolder, isGameBg));
            return;
        }
        // With isLoad set and no local file, the method returns without queuing and without
        // calling the callback.
        if (isLoad)
        {
            UnityEngine.Debug.Log($"[SetImgLoader] 兼容老逻辑，直接加载 {fileName}");
            return;
        }

        var task = new LoadTask
        {
            Loader = loader,
            FileName = fileName,
            Folder = folder,
            Callback = callback,
            LocalFolder = localFolder,
            IsGameBg = isGameBg
        };
        if (priority)
        {
            EnqueueTask(task); // 走后端优先级队列
        }
        else
        {
            // The serial path takes no isGameBg value, so such tasks keep false.
            EnqueueGamebgLoad(loader, fileName, callback, folder, localFolder); // 普通队列
        }
    }
    /// <summary>
    /// Duplicates are matched by FileName alone, with the folder ignored, and only against tasks
    /// still queued, not those already running. A skipped task's loader and callback are discarded.
    /// </summary>
    private static void EnqueueTask(LoadTask newTask, bool isBatch = false)
    {
        // 合并重复任务
        foreach (var t in _queue)
        {
            if (t.FileName == newTask.FileName)
            {
                UnityEngine.Debug.Log($"[PriorityQueue] 跳过重复任务 {newTask.FileName}");
                return; // 已存在同名任务直接忽略
            }
        }
        if (isBatch)
        {
            UnityEngine.Debug.Log($"[PriorityQueue] 批量添加任务 {newTask.FileName}");
        }
        else
        {
            UnityEngine.Debug.Log($"[PriorityQueue] 单任务添加 {newTask.FileName}");
        }

        // ✅ 批量加载直接入队
        _queue.Enqueue(newTask);

        // Starts the drain coroutine only if none is running. A running one picks up the new task
        // on its next frame.
        if (_queueCoroutine == null)
            _queueCoroutine = CoroutineHost.StartCoroutine(ProcessQueue());
    }

    /// <summary>
    /// 队列（并发加载函数）
    /// </summary>
    private static IEnumerator ProcessQueue()
    {
        // Each frame, free slots are filled from the queue. With maxConcurrent at 3 and five tasks
        // queued, three start on the first frame, and the fourth and fifth start on later frames
        // as running ones finish.
        while (_queue.Count > 0 || currentRunning > 0)
        {
            // 控制并发数
            while (currentRunning < maxConcurrent && _queue.Count > 0)
            {
                var task = _queue.Dequeue();
                currentRunning++;
                UnityEngine.Debug.Log($"[PriorityQueue] 开始下载 {task.FileName}");
                CoroutineHost.StartCoroutine(ProcessSingleTask(task));
            }
            yield return null;
        }

        // Cleared so the next EnqueueTask starts a new drain coroutine.
        _queueCoroutine = null;
        UnityEngine.Debug.Log("[PriorityQueue] 批量任务完成");
    }
    /// <summary>
    /// 逐个串行加载
    /// </summary>
    private static IEnumerator ProcessDecryptionQueue()
    {
        // Each download, including its texture load, finishes before the next task is dequeued.
        while (_decryptQueue.Count > 0)
        {
            var task = _decryptQueue.Dequeue();
            yield return DownloadImage(task);
        }
        _coroutine = null;
    }
    /// <summary>
    /// 后端并发执行任务
    /// </summary>
    private static IEnumerator ProcessSingleTask(LoadTask task)
    {
        // A yield break inside DownloadImage only ends that nested routine, so the count is
        // decremented after any ending that does not throw.
        yield return DownloadImage(task);
        currentRunning--;
        UnityEngine.Debug.Log($"[PriorityQueue] 完成 {task.FileName}");
    }
    /// <summary>
    /// 下载图片（失败重试），完成后加载到 Loader
    /// </summary>
    private static IEnumerator DownloadImage(LoadTask task)
    {
        // For LocalFolder "LevelAlbums" and FileName "p1", the file is saved to "{resource
        // path}/LevelAlbums/p1.jpg" through "p1.jpg.tmp", and the URL is imgUrl + Folder +
        // "p1.jpg".
        string savePath = Path.Combine(getResPath(), task.LocalFolder, task.FileName + ".jpg");
        string tempPath = savePath + ".tmp";
        string url = imgUrl + task.Folder + task.FileName + ".jpg";
        UnityEngine.Debug.Log("[Download] 下载 tempPath=0== " + tempPath + "  \n url===" + url);
        // The file may already have been saved by an earlier task or run, so it is loaded without
        // downloading.
        if (File.Exists(savePath))
        {
            UnityEngine.Debug.Log("[SetImgLoader] 本地存在，直接加载 " + task.FileName);
            yield return LoadTexture(task.FileName, task.Loader, task.Callback, task.LocalFolder, task.IsGameBg);
            yield break;
        }
        UnityEngine.Debug.Log("[Download] tempPath=1== " + tempPath);
        // A .tmp file left by an interrupted write is removed before a new attempt.
        if (File.Exists(tempPath))
        {
            UnityEngine.Debug.Log("[Download] 删除遗留临时文件 " + tempPath);
            File.Delete(tempPath);
        }
        string folderPath = Path.GetDirectoryName(tempPath);
        if (!Directory.Exists(folderPath))
        {
            Directory.CreateDirectory(folderPath);
        }
        int retryCount = 0;
        // Up to three attempts, with a one-second wait after each failure, including the last.
        // Three failures therefore take about three seconds of waiting before the callback
        // receives null.
        while (retryCount < 3)
        {
            UnityEngine.Debug.Log($"[Download] 正在下载 {task.FileName}  次数：{retryCount}");
            retryCount++;
            using (UnityWebRequest www = UnityWebRequest.Get(url))
            {
                yield return www.SendWebRequest();
                if (www.result == UnityWebRequest.Result.Success)
                {
                    bool saved = false;
                    try
                    {
                        UnityEngine.Debug.Log("[Download] 下载成功，保存临时文件 " + tempPath);
                        // Writing to .tmp and then moving it means savePath only ever appears as a
                        // complete file. A partial write leaves only the .tmp file, which the next
                        // run deletes.
                        File.WriteAllBytes(tempPath, www.downloadHandler.data);
                        if (File.Exists(savePath))
                        {
                            File.Delete(savePath);
                        }
                        File.Move(tempPath, savePath);
                        saved = true;
                    }
                    catch (Exception e)
                    {
                        UnityEngine.Debug.LogError($"[Download] 解密或保存失败：{e}");
                    }
                    // A failed save ends the task without calling the callback.
                    if (!saved)
                    {
                        yield break;
                    }
                    // The texture is loaded for tasks with a loader and for the game background,
                    // whose callback shows it. Other tasks without a loader end here with the file
                    // saved.
                    if (task.Loader != null || task.IsGameBg)
                    {
                        yield return LoadTexture(task.FileName, task.Loader, task.Callback, task.LocalFolder, task.IsGameBg);
                    }
                    yield break;
                }
                yield return new WaitForSeconds(1f);
            }
        }
        // Reached only after every attempt has failed.
        task.Callback?.Invoke(null);
    }
    /// <summary>
    /// The decrypted copy lives under temporaryCachePath/GameCache/{folder}/{name}_temp.jpg and is
    /// reused as long as it exists, since that path carries no resource version. Returns null when
    /// the encrypted source is missing.
    /// </summary>
    public static string GetDecryptedImagePath(string fileName, string localFolder)
    {
        // 缓存临时解密文件路径
        string localPath = Path.Combine(Application.temporaryCachePath, "GameCache", localFolder, fileName + "_temp.jpg");
        UnityEngine.Debug.Log("获取解密路径: " + localPath);
        if (!File.Exists(localPath))
        {
            UnityEngine.Debug.Log("！！！！！！！！！！！！临时文件不存在: " + fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(localPath));
            string path = Path.Combine(getResPath(), localFolder, fileName + ".jpg");
            UnityEngine.Debug.Log(path);
            // 解密
            if (!File.Exists(path))
            {
                return null;
            }
            UnityEngine.Debug.Log("！！！！！！！！！！！！写入一张: " + fileName);
            byte[] decryptedData = VideoFileCrypto.DecryptFileToBytes(path);

            // 写入本地缓存目录
            File.WriteAllBytes(localPath, decryptedData);
        }
        return localPath;
    }
    /// <summary>
    /// 加载解密图片资源 并传给loader
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="loader"></param>
    /// <param name="callback"></param>
    /// <param name="folder"></param>
    /// <returns></returns>
    public static IEnumerator LoadTexture(string fileName, ImageLoader loader, System.Action<ImageLoadResult> callback = null, string folder = "", bool isGameBg = false)
    {

        // The encrypted file is checked first, so GetDecryptedImagePath below does not return
        // null.
        string localPath = Path.Combine(getResPath(), folder, fileName + ".jpg");
        if (!File.Exists(localPath))
        {
            UnityEngine.Debug.LogWarning("[LoadEncryptedTexture] 加密文件不存在: " + localPath);
            callback?.Invoke(null);
            yield break;
        }
        UnityEngine.Debug.Log("[LoadTexture] 开始加载本地图片 " + fileName);

        // ✅ 给 Loader 绑定当前请求（防止新旧图片覆盖）
        if (loader != null)
        {
            // Only the newest request per loader counts. Aborting the older one ends its
            // SendWebRequest, and its coroutine then finds a different request registered and
            // drops its result.
            if (currentRequests.TryGetValue(loader, out var oldRequest))
            {
                // 确认旧请求还没完成
                if (!oldRequest.isDone)
                {
                    UnityEngine.Debug.Log($"[LoadTexture] 取消上一次未完成的加载 {fileName}");
                    oldRequest.Abort(); // 停止上一次请求
                }
                currentRequests.Remove(loader);
            }
        }
        // 使用普通的 UnityWebRequestTexture.GetTexture 加载解密后的图片
        using (UnityWebRequest www = UnityWebRequestTexture.GetTexture("file://" + GetDecryptedImagePath(fileName, folder)))
        {
            // 🟢 登记当前请求（防重）
            if (loader != null)
                currentRequests[loader] = www;

            yield return www.SendWebRequest();

            // ✅ 验证当前 www 是否仍是最新（防止被新请求覆盖）
            if (loader != null)
            {
                // A newer LoadTexture for this loader has replaced or removed this entry, so this
                // result is dropped without any callback.
                if (!currentRequests.ContainsKey(loader) || currentRequests[loader] != www)
                {
                    UnityEngine.Debug.Log($"[LoadTexture] 请求已被新任务替换，丢弃结果 {fileName}");
                    yield break;
                }
            }
            // 🚫 加载完成后移除（避免持有引用导致泄漏）
            if (loader != null)
                currentRequests.Remove(loader);
            UnityEngine.Debug.Log($"[LoadTexture  www] www.result {www.result}");
            if (www.result == UnityWebRequest.Result.Success)
            {
                // Marked for Destroy, so disposing the result also releases the texture. The
                // texture is named after the file, which setGamebg relies on to skip reloading.
                var texture = DownloadHandlerTexture.GetContent(www);
                ImageLoadResult new_texturee = new ImageLoadResult(texture)
                {
                    destroyMethod = TextureDestroyMode.Destroy
                };
                texture.name = fileName;
                // ✅ 清理旧纹理，防止内存累积
                if (loader != null && loader.texture != null)
                {
                    loader.texture.Dispose();
                    if (loader.texture.nativeTexture != null)
                        UnityEngine.Object.Destroy(loader.texture.nativeTexture);
                    loader.texture = null;
                }
                // 设置加载器的纹理
                if (loader != null && !loader.isDisposed)
                {
                    // The callback runs only for a live loader. A disposed loader gets nothing,
                    // and neither does a null loader unless isGameBg is set.
                    loader.texture = new_texturee;
                    UnityEngine.Debug.Log("[LoadTexture] 图片已设置到 Loader " + fileName);
                    callback?.Invoke(new_texturee);
                }
                else
                {
                    UnityEngine.Debug.Log("[LoadTexture] Loader 不存在或已销毁 " + fileName);
                }

                // setGamebg passes no loader, so this branch is the one that calls its callback.
                if (isGameBg)
                {
                    callback?.Invoke(new_texturee);
                }
            }
            else
            {
                // A failed texture request reports null to the callback.
                UnityEngine.Debug.LogError("[LoadTexture] 加载失败 " + www.error);
                // ✅ 失败回调
                callback?.Invoke(null);
            }
        }
        // ✅ 加载完成后，通知外部
        if (loader != null)
        {
            if (!loader.isDisposed)
            {
                // Reached after both success and failure. It is not reached when the file was
                // missing or the result was dropped for a newer request.
                loader.m_loading = true;   // 标记加载完成
            }
        }
    }
}
