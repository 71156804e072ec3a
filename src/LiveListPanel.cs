/*
 * Drives a scrolling list of live entries in which each row shows a download-progress mask, a lock
 * state, a pooled cover image and, once its content is fully downloaded and the row is on screen,
 * a pooled video player. OnShow fills the list from the live config, sets RenderItem as the row
 * renderer, hooks RefreshCovers to every scroll step and RefreshVisibleItems to scroll end, then
 * runs RefreshVisibleItems once. Cover loaders are tracked by row index, while players are tracked
 * by row object. LiveChange events redraw one row and rebind its player, and OnHide hands players
 * and loaders back to their pools.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GartaZa;
using UnityEngine;
using UnityEngine.Video;

public class LiveListPanel : UIBase
{
    /// <summary>
    /// Rows counted as on screen from the first visible index; also passed as the player pool size
    /// in OnInitialize.
    /// </summary>
    private const int VisibleCount = 6;
    /// <summary>
    /// Extra rows on each side of the visible range that also get covers; with the first visible
    /// row at 10, rows 10..15 are visible and covers cover 8..17, clamped to 0 and numItems - 1.
    /// </summary>
    private const int PreloadMargin = 2;
    private LiveUIController controller;
    private List<LiveConfig> liveConfigs;
    private SettingModel settingModel;
    private LiveListWindow view;
    private GameObject videoParent;

    protected override void BindView()
    {
       view = baseUI as LiveListWindow; 
    }
    
    /// <summary>
    /// Keyed by row index; RefreshCovers skips indices already present and evicts those that fall
    /// outside the preload range.
    /// </summary>
    private readonly Dictionary<int, ImageLoader> coverLoaders = new Dictionary<int, ImageLoader>();
    /// <summary>
    /// True once a cover texture has arrived or the cover file exists locally; RefreshVisibleItems
    /// skips true rows, and RefreshCovers uses it to choose between a disk load and a download.
    /// </summary>
    private readonly Dictionary<int, bool> coverLoaded = new Dictionary<int, bool>();
    /// <summary>
    /// Static, so it is shared by every instance of this panel; an entry means the row currently
    /// holds a pooled player.
    /// </summary>
    private static readonly Dictionary<LiveItem, VideoPlayer> itemPlayers = new Dictionary<LiveItem, VideoPlayer>();
    private float refreshDelay = 0.1f;
    /// <summary>
    /// Video loaders that have been bound at least once, kept so OnHide can dispose their textures.
    /// </summary>
    private readonly List<ImageLoader> usedVideoLoaders = new List<ImageLoader>();
    /// <summary>
    /// Rows bound by the previous RefreshVisibleItems call; the next call releases their players
    /// before binding again.
    /// </summary>
    private HashSet<LiveItem> visibleItems = new HashSet<LiveItem>();

    public LiveListPanel(LiveUIController owner) : base(owner)
    {
        uiName = "LiveUI";
        controller = owner;
    }

    private void PrepareList()
    {
    }

    private void OnFrameUpdate()
    {
        refreshDelay = 0.1f;
    }

    protected override void OnInitialize()
    {
        // Holds the pooled players; OnHide destroys it after returning the players.
        videoParent = new GameObject("VideoPlayerParent");
        VideoPlayerPool.Instance.Init(videoParent, VisibleCount);
    }

    /// <summary>
    /// state is 1 while progress is below 100 and 0 after; vip is 0 when no subscription unlock
    /// applies, 1 while downloading and 2 when complete; progress 40 gives a mask fill of 0.6. A
    /// click opens the detail only at or above the unlock level and otherwise does nothing.
    /// </summary>
    private void RenderItem(int index, ListItemBase obj)
    {
        var data = global::PreDownloadManager.GetLiveDataByIndex(liveConfigs[index], index);
        var item = obj as LiveItem;
        item.state.selectedIndex = data.progress < 100 ? 1 : 0;
        if(liveConfigs[index].SubscribeUnlock == 1)
        {
            if(data.progress < 100)
            {
                item.vip.selectedIndex = 1;
            }
            else
            {
                item.vip.selectedIndex = 2;
            }
        }
        else
        {
            item.vip.selectedIndex = 0;
        }
        item.img_mask.fillAmount = (100 - data.progress) / 100f;
        item.SetClick(() =>
        {
            if(GameHelper.GetLevel() >= GameHelper.GetCommonModel().UnlockLive[1])
            {
                OpenDetail(item, index);
            }
        }, false);
    }
    
    private void RefreshVisibleItems()
    {
        // Requests are gathered here and sent in one SetImgLoaders call after the loop.
        List<(ImageLoader loader, string fileName, Action<ImageLoadResult> onTex2dLoad, string assetDir, string filePath)> reqs
            = new List<(ImageLoader, string, Action<ImageLoadResult>, string, string)>();

        int firstVisible = view.list_.GetFirstChildInView(); // 第一个可见项索引
        // Inclusive bound: with 20 rows and the first visible at 17, this is min(22, 19) = 19.
        int lastVisible = Mathf.Min(firstVisible + VisibleCount - 1, view.list_.numItems - 1);

        int startIdx = Mathf.Max(0, firstVisible - PreloadMargin);
        int endIdx = Mathf.Min(view.list_.numItems - 1, lastVisible + PreloadMargin);

        // 加载封面
        for(int i = startIdx; i <= endIdx; i++)
        {
            if(coverLoaded.TryGetValue(i, out var ok) && ok)
            {
                continue;
            }
            var item = view.list_.GetChildAt(i) as LiveItem;
            if(item == null)
            {
                continue;
            }
            // 如果 loader 仍在使用，强制释放回池
            if((item.img_cover as CircleLoaderMask).loader != null && !(item.img_cover as CircleLoaderMask).loader.isDisposed)
            {
                LoaderPool.Instance.ReturnLoader((item.img_cover as CircleLoaderMask).loader);
            }

            // The new loader is recorded in coverLoaders so RefreshCovers can return it once the
            // row scrolls out of range.
            var ldr = LoaderPool.Instance.GetLoader();
            (item.img_cover as CircleLoaderMask).loader = ldr;
            item.img_cover.AddChild(ldr);
            ldr.SetSize(item.img_cover.width, item.img_cover.height);
            // The for variable is shared across iterations, so the callback captures this copy
            // instead.
            int idx = i;
            // Only a non-null texture marks the row loaded; a failed load leaves it to be
            // requested again on the next call.
            reqs.Add((ldr, liveConfigs[i].Name + "_cover", (ImageLoadResult tex) =>
            {
                if(tex != null)
                {
                    coverLoaded[idx] = true; // 标记已加载
                }
            }, "LiveAlbums/", "LiveVideoCovers"));
            coverLoaders[i] = ldr;
        }

        global::ImageLoader2.SetImgLoaders(reqs);
        Debug.Log($"[OnScrollEnd]==lastVisibleItems=== {visibleItems.Count}");

        // 先清理旧的播放器
        VideoPlayerHandoff.Return();
        // Every previously bound row is released, including rows still on screen, which the loop
        // below binds again.
        foreach(var item in visibleItems)
        {
            if(itemPlayers.TryGetValue(item, out var v))
            {
                v.Pause();
                v.targetTexture?.Release();
                VideoPlayerPool.Instance.ReturnPlayer(v);
                itemPlayers.Remove(item);
                item.com_loader.visible = false;
                item.img_cover.visible = true;
            }
        }
        visibleItems.Clear();
        int firstVisible1 = view.list_.GetFirstChildInView();
        // Exclusive bound here, so it picks the same rows as the inclusive bound above.
        int lastVisible1 = Mathf.Min(firstVisible1 + VisibleCount, view.list_.numItems);

        // 创建新的 HashSet 并绑定播放器
        var currentVisible = new HashSet<LiveItem>();
        for(int i = firstVisible1; i < lastVisible1; i++)
        {
            var item = view.list_.GetChildAt(i) as LiveItem;
            if(item == null)
            {
                continue;
            }
            currentVisible.Add(item);
            // 如果这个 item 已经在播放，就跳过（避免重复绑定）
            if(itemPlayers.ContainsKey(item))
            {
                continue;
            }
            var player = VideoPlayerPool.Instance.GetPlayer();
            if(player != null)
            {
                // The entry must exist before BindPlayer, which looks the player up in itemPlayers
                // and returns early without it.
                itemPlayers[item] = player;
                BindPlayer(item, i);
            }
        }

        visibleItems = currentVisible;
    }

    /// <summary>
    /// Players go back to the pool before DisposeAll and before their parent object is destroyed;
    /// clearing coverLoaded makes the next show load every cover again.
    /// </summary>
    protected override void OnHide()
    {
        // Called with true here and with false in OnShow.
        DontConfuse.WebviewManager.Instance.SetDarkThough(true);
        // 回收视频播放器
        foreach(var kvp in itemPlayers)
        {
            VideoPlayerPool.Instance.ReturnPlayer(kvp.Value);
        }
        itemPlayers.Clear();
        VideoPlayerPool.Instance.DisposeAll();
        UnityEngine.Object.Destroy(videoParent);
        // 释放所有 loader 上的纹理
        foreach(var ldr in usedVideoLoaders)
        {
            if(ldr != null && !ldr.isDisposed && ldr.texture != null)
            {
                ldr.texture.Dispose();
                ldr.texture = null; // 清理引用，方便 GC
            }
        }
        
        MemoryMonitor.CleanMemoryMonitor();
        coverLoaders.Clear();
        coverLoaded.Clear();
        LoaderPool.Instance.DisposeAll();
    }

    /// <summary>
    /// args carries the row index; a row whose child object is not a LiveItem is left unchanged.
    /// </summary>
    private void OnLiveChanged(object args = null)
    {
        int index = ConvertExtensions.As<int>(args);
        var item = view.list_.GetChildAt(index) as LiveItem;
        if(item != null)
        {
            var data = global::PreDownloadManager.GetLiveDataByIndex(liveConfigs[index], index);
            item.state.selectedIndex = data.progress >= 100 ? 0 : 1;
            item.img_mask.fillAmount =  (100 - data.progress) / 100f;

            // BindPlayer returns early below 100 progress or when the row holds no player, so
            // video starts here only for rows that already have one.
            BindPlayer(item, index);
            if(liveConfigs[index].SubscribeUnlock == 1)
            {
                if(data.progress < 100)//==1未解锁  ==2 解锁可预约
                {
                    item.vip.selectedIndex = 1;
                }
                else
                {
                    item.vip.selectedIndex = 2;
                }
            }
            else
            {
                item.vip.selectedIndex = 0;
            }
        }
    }

    /// <summary>
    /// Each listener added here is removed in UnregisterListeners.
    /// </summary>
    protected override void RegisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.LiveChange, OnLiveChanged);
        HallManager.Instance.FrameUpdate += OnFrameUpdate;
    }

    protected override void OnShow(object args)
    {
        DontConfuse.WebviewManager.Instance.SetDarkThough(false);
        liveConfigs = ConfigManager.GetLiveConfig();
        // The renderer is set before numItems because assigning numItems draws the rows through
        // it.
        view.list_.itemRenderer = RenderItem;
        Debug.Log("LiveConfig.Count==1=== " + liveConfigs.Count);
        view.list_.numItems = liveConfigs.Count;
        view.btn_close.SetClick(OnCloseClicked, false);
        PrepareList();
        view.list_.scrollPane.onScroll.Add(RefreshCovers);
        view.list_.scrollPane.onScrollEnd.Add(RefreshVisibleItems);
        // No scroll-end event has fired yet, so the first covers and players are set up here.
        RefreshVisibleItems(); // 只调用 RefreshVisibleItems（封面 + 播放器，含释放逻辑）
    }

    private void OnCloseClicked()
    {
        this.CtrlCloseUI();
    }

    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.LiveChange, OnLiveChanged);
        HallManager.Instance.FrameUpdate -= OnFrameUpdate;
    }

    /// <summary>
    /// player stays null when the row holds none, and the pair is sent that way.
    /// </summary>
    private void OpenDetail(LiveItem item, int index)
    {
        VideoPlayer player;
        itemPlayers.TryGetValue(item, out player);
        UIDispatcher.Dispatch(UiMessageIds.LiveDetailUI_Open, (index, player));
    }

    /// <summary>
    /// Runs on every scroll step; it first releases loaders for indices outside the preload range,
    /// then gives each in-range row without a loader a new one.
    /// </summary>
    private void RefreshCovers()
    {
        // 数据未加载时直接返回
        if(liveConfigs == null || liveConfigs.Count == 0)
        {
            return;
        }
        int firstVisible1 = view.list_.GetFirstChildInView();
        int lastVisible1 = Mathf.Min(firstVisible1 + VisibleCount - 1, view.list_.numItems - 1);
        int startIdx = Mathf.Max(0, firstVisible1 - PreloadMargin);
        int endIdx = Mathf.Min(view.list_.numItems - 1, lastVisible1 + PreloadMargin);

        // 回收不可见的 loader
        var toRemove = new List<int>();
        foreach(var kvp in coverLoaders)
        {
            int idx = kvp.Key;
            if(idx < startIdx || idx > endIdx)
            {
                LoaderPool.Instance.ReturnLoader(kvp.Value);
                var hidden = view.list_.GetChildAt(idx) as LiveItem;
                if(hidden != null)
                {
                    (hidden.img_cover as CircleLoaderMask).loader = null;
                }
                toRemove.Add(idx);
            }
        }

        foreach(var idx in toRemove)
        {
            coverLoaders.Remove(idx);
        }
        // 为可见 item 申请并加载封面
        for(int i = startIdx; i <= endIdx; i++)
        {
            if(coverLoaders.ContainsKey(i))
            {
                continue;
            }
            var item = view.list_.GetChildAt(i) as LiveItem;
            if(item == null)
            {
                continue;
            }
            // 如果 loader 仍在使用，强制释放回池
            if((item.img_cover as CircleLoaderMask).loader != null && !(item.img_cover as CircleLoaderMask).loader.isDisposed)
            {
                LoaderPool.Instance.ReturnLoader((item.img_cover as CircleLoaderMask).loader);
            }

            var loader = LoaderPool.Instance.GetLoader();
            (item.img_cover as CircleLoaderMask).loader = loader;
            item.img_cover.AddChild(loader);
            loader.SetSize(item.img_cover.width, item.img_cover.height);
            item.img_cover.visible = true; // 显示封面

            if(!coverLoaded.TryGetValue(i, out bool ok) || !ok)
            {
                // If the cover already exists on disk, it is marked loaded and read from there
                // instead of being downloaded.
                if(File.Exists(Path.Combine(ImageLoader2.getResPath(), "LiveVideoCovers",
                    liveConfigs[i].Name + "_cover.jpg")))
                {
                    coverLoaded [i] = true;
                    Debug.Log("[SetImgLoader] 本地存在，直接加载 " + liveConfigs[i].Name + "_cover");
                    CoroutineHost.StartCoroutine(ImageLoader2.LoadTexture(liveConfigs[i].Name + "_cover", loader, null, "LiveVideoCovers/"));
                }
                else
                {
                    coverLoaded [i] = false;
                    // The download callback marks nothing; coverLoaded stays false until
                    // RefreshVisibleItems' callback succeeds or the file appears on disk.
                    CoroutineHost.StartCoroutine(LiveVideoManager.Instance.LoadCover(liveConfigs[i].Name + "_cover",
                        (UnityEngine.Texture2D tex) =>
                        {
                            if(tex != null)
                            {
                                // The loader may have gone back to the pool and on to another row.
                                if(loader != null && (item.img_cover as CircleLoaderMask).loader == loader)
                                {
                                    loader.texture = new ImageLoadResult(tex);
                                    loader.visible = true; // 显示加载好的封面
                                }
                            }
                            else
                            {
                                Debug.LogWarning("封面获取失败");
                            }
                        }));
                }
            }
            else
            {
                // Rows already marked loaded read their cover from the local folder into the new
                // loader.
                CoroutineHost.StartCoroutine(ImageLoader2.LoadTexture(liveConfigs[i].Name + "_cover", loader, null, "LiveVideoCovers/"));
            }
            coverLoaders[i] = loader;
        }
    }

    /// <summary>
    /// Shown on the popup layer with a background mask and no open or close animation.
    /// </summary>
    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "LG_live";
        config.assetName = "com_live";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    /// <summary>
    /// Binds only when progress has reached 100 and the row holds a player; the video is shown
    /// through the child named "loader", and once the player is prepared the cover is hidden and
    /// liveVideoLoaded is sent, unless the row has been disposed.
    /// </summary>
    private void BindPlayer(LiveItem item, int index)
    {
        var data = global::PreDownloadManager.GetLiveDataByIndex(liveConfigs[index], index);
        Debug.Log($"[绑定播放器 进度] progress==1=== {data.progress}"); 
        if (data.progress < 100) return;
        if (!itemPlayers.TryGetValue(item, out VideoPlayer player)) return;
        var loader = item.com_loader.GetChild("loader") as ImageLoader;
        item.com_loader.visible = true;
        // Checked so each loader is listed once even after repeated binds.
        if (!usedVideoLoaders.Contains(loader))
        {
            usedVideoLoaders.Add(loader); // 添加到已使用列表
        }


        global::ImageLoader2.SetVideoLoader(player, loader, liveConfigs [index].Name, (VideoPlayer preparedPlayer) =>
        {
            if (preparedPlayer != null && !item.isDisposed&&data.progress >= 100)
            {
                item.img_cover.visible = false;
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.liveVideoLoaded, null);
            }
        }, true);
    }
}
