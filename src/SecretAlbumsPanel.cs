/*
 * Shows the secret album list as a popup with one row per config entry, showing its price, lock
 * state and a time-scaled counter. A tap on a row dispatches SecretAlbumEventData to the detail
 * screen. OnShow loads the config into newSc and calls InitUi, which fills the list before any
 * image work runs. Pictures come from pooled ImageLoaders attached only in a window around the
 * visible rows. _loaderCache records which index holds a loader, and _loadedIndices records which
 * images are marked loaded. OnHide drops every loader and clears both maps, so each show starts
 * over.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using DG.Tweening;
using Spine;
using Spine.Unity;
using DontConfuse;

/// <summary>
/// 秘密相册初始UI
/// </summary>
public class SecretAlbumsPanel : UIBase
{
    /// <summary>
    /// The window is the first visible row plus five more, widened by PreloadItemCount on each
    /// side, so at most 10 indices hold loaders at once.
    /// </summary>
    private const int VisibleItemCount = 6;
    private const int PreloadItemCount = 2;
    /// <summary>
    /// 记录已加载的图片索引
    /// </summary>
    private readonly Dictionary<int, bool> _loadedIndices = new();
    /// <summary>
    /// Maps a row index to the loader attached within the current window. UpdateVisibleItems
    /// returns entries outside the window to the pool and removes them.
    /// </summary>
    private readonly Dictionary<int, ImageLoader> _loaderCache = new();
    private SecretAlbumsController controller;
    private AlbumLockState state;
    private AlbumListWindow view;

    public SecretAlbumsPanel(SecretAlbumsController uiController) : base(uiController)
    {
        uiName = "SecretAlbumsUI";
        controller = uiController;
    }

    /// <summary>
    /// Scales the given amount by the minutes since local midnight and floors the result, so the
    /// value grows through the day and drops to 0 at 00:00. At 14:30 (870 minutes), an amount of
    /// 1.5 gives 1305.
    /// </summary>
    private int GetCurTimeHongYeAmount(float dropHongyeAmount)
    {
        var time = DateTime.Now;
        var slope = time.Hour * 60 + time.Minute;
        var amount = Mathf.FloorToInt(dropHongyeAmount * slope);

        return amount;
    }

    protected override void ConfigureUI(UIConfig info)
    {
        info.packageName = "LG_secretAlbums";
        info.assetName = "com_scAlbums";
        info.layerType = UILayer.Popup;
        info.isNeedOpenAnim = false;
        info.isNeedCloseAnim = false;
        info.isNeedUIMask = true;
    }

    protected override void OnInitialize()
    {
        // 最大并发加载数：10个，列表项图片尺寸：464 x 642
        LoaderPool.Instance.Init(null, 10, 464, 642, true);
    }

    /// <summary>
    /// 秘密相册页面item渲染
    /// </summary>
    /// <param name="index"></param>
    /// <param name="item"></param>
    private void SecretItemRenderer(int index, ListItemBase item)
    {
        // Both click lambdas below capture comIndex, so each row opens the detail screen for its
        // own index.
        var comIndex = new int();
        comIndex = index;

        var com = (AlbumNumbersItem)item;

        /// 解锁状态
        com.text_id.text = newSc[comIndex].id.ToString();
        // The unlock list holds row positions in newSc, not the config id shown in text_id.
        var isUnLock = GameData.SecretUnlockList.Value.Contains(comIndex);
        com.btn_unlock.pay_type.selectedIndex = newSc[comIndex].PayType;

        // PayType 0 shows the discounted price, 1 the coin count and 2 the ad count with an AD
        // suffix. Any other value leaves the title unchanged. For example, PayType 1 with 300
        // coins shows 300.
        if (newSc[comIndex].PayType == 0) com.btn_unlock.title = GameHelper.getPrice((decimal)newSc[comIndex].DiscountPrice);
        else if (newSc[comIndex].PayType == 1) com.btn_unlock.title = newSc[comIndex].GoldCoins.ToString();
        else if (newSc[comIndex].PayType == 2) com.btn_unlock.title = newSc[comIndex].AD + "AD";

        // An unlocked row overrides the pay state set above. It becomes state 3, or state 5 when
        // the row also has subscription unlock, and the title becomes the localized go text.
        if (isUnLock) /// 已解锁 按钮 ==> 进入解锁信息
        {
            /// 订阅解锁 + 普通解锁
            com.btn_unlock.pay_type.selectedIndex = 3;
            if (newSc[comIndex].SubscribeUnlock == 1)
            {
                com.vip.selectedIndex = 1;
                com.btn_unlock.pay_type.selectedIndex = 5;
            }

            com.btn_unlock.title = Localization.GetContent("go");


        }
        /// 只有 订阅解锁
        else if (newSc[comIndex].SubscribeUnlock == 1)
        {
            // A locked subscription row keeps the price title set above but switches to pay state
            // 4.
            com.vip.selectedIndex = 1;
            com.btn_unlock.pay_type.selectedIndex = 4;
        }

        /// 进入
        ButtonUtil.SetClick(com.btn_null, () => GotoUnlockSecretColDetail(comIndex), false, true);
        com.un_lock.selectedIndex = isUnLock ? 1 : 0;

        // The row body and the unlock button open the same detail screen, whether the row is
        // locked or not.
        ButtonUtil.SetClick(com.btn_unlock, () => GotoUnlockSecretColDetail(comIndex), false, true);

        // Quantity goes through GetCurTimeHongYeAmount, so the displayed count depends on the time
        // at which the row is rendered.
        com.peple_num.text = GetCurTimeHongYeAmount(newSc[comIndex].Quantity).ToString();
        com.hot.selectedIndex = newSc[comIndex].HotType;
    }

    /// <summary>
    /// 秘密相册 初始化UI
    /// </summary>
    private void InitUi()
    {
        /// 顶部货币
        view.btn_gold.GetChild("text_gold").text = GameHelper.Get101Str(-1);
        ButtonUtil.SetClick(view.btn_close, CtrlCloseUI, false, true);

        // The list is filled before the scroll hooks and the first image load, because
        // LoadVisibleImages reads the list's children and numItems.
        UnlockSecretSuccess();
        SecretContinuousMoreDay();
    }

    /// <summary>
    /// 秘密相册  解锁成功
    /// </summary>
    /// <param name="obj"></param>
    private void UnlockSecretSuccess(System.Object obj = null)
    {
        // Setting numItems after the renderer renders the rows again from newSc, which is how a
        // successful unlock refreshes the lock states. The obj argument is not used.
        view.sc_list.itemRenderer = SecretItemRenderer;
        view.sc_list.numItems = newSc.Count;
    }

    /// <summary>
    /// 秘密相册 滚动监听
    /// </summary>
    private void SecretContinuousMoreDay()
    {
        /// 滚动监听：滚动停止时刷新可见项
        view.sc_list.scrollPane.onScrollEnd.Add(OnScrollEnd);
        // A scroll end recycles and reloads images around the new position. A pull-up release only
        // requests images that are not yet marked loaded.
        view.sc_list.scrollPane.onPullUpRelease.Add(LoadVisibleImages);
        /// 初始化后加载一次
        LoadVisibleImages();
    }

    private void OnScrollEnd()
    {
        UpdateVisibleItems();
    }

    /// <summary>
    /// 批量加载可见和附近尚未加载的图片
    /// </summary>
    private void LoadVisibleImages()
    {
        // Nothing is loaded before the config has been read or when it is empty.
        if (newSc == null || newSc.Count == 0) return;

        int firstVisibleIndex = view.sc_list.GetFirstChildInView();
        // Window example: with 30 items and the first visible row at 10, rows 10 to 15 are visible
        // and rows 8 to 17 are preloaded. At the top the window is 0 to 7, and the end is clamped
        // to the last item.
        int lastVisibleIndex = Math.Min(firstVisibleIndex + VisibleItemCount - 1, view.sc_list.numItems - 1);

        int preloadStart = Math.Max(0, firstVisibleIndex - PreloadItemCount);
        int preloadEnd = Math.Min(view.sc_list.numItems - 1, lastVisibleIndex + PreloadItemCount);

        var requests = new List<(ImageLoader, string, Action<ImageLoadResult>, string, string)>();
        for (int i = preloadStart; i <= preloadEnd; i++)
        {
            // loadIndex is copied because the for variable is shared across iterations, and the
            // callback runs after the loop has moved on.
            int loadIndex = i;
            _loadedIndices.TryGetValue(i, out bool loaded);
            if (!loaded)
            {
                var item = view.sc_list.GetChildAt(i) as AlbumNumbersItem;
                if (item != null)
                {
                    // Any live loader already on the picture goes back to the pool before a fresh
                    // one replaces it.
                    if (item.Picture.picture != null && !item.Picture.picture.isDisposed)
                    {
                        LoaderPool.Instance.ReturnLoader(item.Picture.picture);
                    }

                    var loader = LoaderPool.Instance.GetLoader();
                    item.Picture.picture = loader;
                    item.Picture.AddChild(loader);
                    loader.SetSize(item.Picture.width, item.Picture.height);

                    requests.Add((loader, newSc[i].Name, new Action<ImageLoadResult>(result =>
                    {
                        // Only a non-null result marks the index loaded, so a failed load stays
                        // eligible for the next pass.
                        if (result != null)
                        {
                            _loadedIndices[loadIndex] = true;
                        }
                    }), "SecretAlbums/", "SecretAlbums"));

                    _loaderCache[i] = loader;
                }
            }
        }
        // All requests are sent as one batch after the loop, even when none were added.
        ImageLoader2.SetImgLoaders(requests);
    }

    /// <summary>
    /// 更新可见Item的图片（只加载当前显示的图片，回收不可见的图片）
    /// </summary>
    private void UpdateVisibleItems()
    {
        if (newSc == null || newSc.Count == 0) return;


        /// 获取当前可见的Item索引范围
        int firstVisibleIndex = view.sc_list.GetFirstChildInView();
        int lastVisibleIndex = Math.Min(firstVisibleIndex + VisibleItemCount - 1, view.sc_list.numItems - 1);

        /// 扩展预加载范围：前后各加载2张
        int preloadStart = Math.Max(0, firstVisibleIndex - PreloadItemCount);
        int preloadEnd = Math.Min(view.sc_list.numItems - 1, lastVisibleIndex + PreloadItemCount);

        /// 回收超出范围的图片
        List<int> keysToRemove = new List<int>();
        // Loaders outside the window are returned to the pool and their keys collected, then
        // removed after the loop, because a Dictionary cannot change while it is being enumerated.
        foreach (var kvp in _loaderCache)
        {
            int idx = kvp.Key;
            if (idx < preloadStart || idx > preloadEnd)
            {
                /// 回收到池中
                LoaderPool.Instance.ReturnLoader(kvp.Value);

                /// 清除Loader
                var item = view.sc_list.GetChildAt(idx) as AlbumNumbersItem;
                if (item != null)
                {
                    item.Picture.picture = null;
                }

                keysToRemove.Add(idx);
            }
        }

        foreach (int key in keysToRemove)
        {
            _loaderCache.Remove(key);
        }

        /// 加载可见和附近的图片
        for (int i = preloadStart; i <= preloadEnd; i++)
        {
            // Indices that already hold a loader are left alone, so only rows newly entering the
            // window get work.
            if (!_loaderCache.ContainsKey(i))
            {
                var item = view.sc_list.GetChildAt(i) as AlbumNumbersItem;
                if (item != null)
                {
                    /// 确保清除旧的图片
                    if (item.Picture.picture != null && !item.Picture.picture.isDisposed)
                    {
                        LoaderPool.Instance.ReturnLoader(item.Picture.picture);
                    }

                    var loader = LoaderPool.Instance.GetLoader();
                    item.Picture.picture = loader;
                    item.Picture.AddChild(loader);
                    loader.SetSize(item.Picture.width, item.Picture.height);

                    _loadedIndices.TryGetValue(i, out bool loaded);
                    // For an index not marked loaded, the image is read from the local
                    // SecretAlbums folder when its jpg exists. Otherwise the index is marked false
                    // and the loader stays empty here, and the request is left to
                    // LoadVisibleImages.
                    if (!loaded)
                    {
                        if (File.Exists(Path.Combine(ImageLoader2.getResPath(), "SecretAlbums", newSc[i].Name + ".jpg")))
                        {
                            _loadedIndices[i] = true;
                            Debug.Log("[SetImgLoader] 本地存在，直接加载 " + newSc[i].Name);
                            CoroutineHost.StartCoroutine(ImageLoader2.LoadTexture(newSc[i].Name, loader, null, "SecretAlbums/", false));
                        }
                        else
                        {
                            _loadedIndices[i] = false;
                        }
                    }
                    else
                    {
                        // An index already marked loaded is loaded again from local storage,
                        // because its earlier loader may have gone back to the pool when the row
                        // left the window.
                        CoroutineHost.StartCoroutine(ImageLoader2.LoadTexture(newSc[i].Name, loader, null, "SecretAlbums/", false));
                    }

                    _loaderCache[i] = loader;

                }
            }

        }

    }

    protected override void BindView()
    {
        view = baseUI as AlbumListWindow;
    }

    protected override void RegisterListeners()
    {
        // An unlock success renders the rows again, and an Update101 message refreshes the top
        // currency text.
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.UnlockSecretSuccess, UnlockSecretSuccess);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Update101, SetTopCurr);
    }

    /// <summary>
    /// 通用货币更新
    /// </summary>
    /// <param name="args"></param>
    public void SetTopCurr(System.Object args = null)
    {
        view.btn_gold.GetChild("text_gold").text = GameHelper.Get101Str(-1);
    }

    protected override void UnregisterListeners()
    {
        // Removal passes the same method groups, which compare equal to the delegates added in
        // RegisterListeners.
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.UnlockSecretSuccess, UnlockSecretSuccess);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Update101, SetTopCurr);
    }

    protected override void OnHide()
    {
        // Reverses the SetDarkThough(false) call made in OnShow.
        WebviewManager.Instance.SetDarkThough(true);
        /// 清空 imageLoaders
        for (int i = 0; i < view.sc_list.numChildren; i++)
        {
            var item = view.sc_list.GetChildAt(i) as AlbumNumbersItem;
            if (item != null && item.Picture.picture != null)
            {
                // Picture references are cleared before the pool disposes its loaders, so no row
                // keeps a disposed loader.
                item.Picture.picture = null;
            }
        }

        /// 清空本地缓存
        _loaderCache.Clear();
        // Clearing _loadedIndices makes the next show treat every image as not loaded.
        _loadedIndices.Clear();

        LoaderPool.Instance.DisposeAll();
        ImageLoader2.ClearMaterialPool();
        // Runs after the loader pool and material pool are emptied, so their assets are no longer
        // referenced and can be unloaded.
        Resources.UnloadUnusedAssets();

        MemoryMonitor.CleanMemoryMonitor();
    }

    protected override void OnShow(object args)
    {
        // A nonzero gap between the screen height and the top edge of the safe area means the top
        // is inset. In that case the top buttons move down 58 units and the list moves down 38.
        if (Screen.height - Screen.safeArea.yMax != 0)
        {
            view.btn_gold.y += 58;
            view.btn_close.y += 58;
            view.sc_list.y += 38;
        }

        WebviewManager.Instance.SetDarkThough(false);
        // The tracking event group depends on whether the game is in ad pay mode.
        TrackingService.SendEvent(GameHelper.IsAdModelOfPay() ? GameEvents2.Event : GameEvents2.MaxPayEvent, GameEvents2.ShopEvents.shop_show, 1);
        // newSc must be loaded before InitUi, because the renderer and the image loading both read
        // it.
        newSc = ConfigManager.GetSecretAlbumsConfig();
        InitUi();
    }

    /// <summary>
    /// Row i of this list is index i throughout the panel: in the unlock list, both loader maps and
    /// the detail dispatch. The list starts empty, so image loading returns early until OnShow
    /// fills it.
    /// </summary>
    private List<SecretAlbumConfig> newSc = new();

    /// <summary>
    /// 前往解锁详情 (goToUnlockSecretCol)
    /// </summary>
    private void GotoUnlockSecretColDetail(int index)
    {
        // Copies the row's fields into SecretAlbumEventData and sends it with the next screen's
        // open message, so that screen receives the row without reading the config.
        var secretModel = new SecretAlbumEventData
        {
            Index = index,
            State = newSc[index].State,
            Price = newSc[index].Price,
            PayType = newSc[index].PayType,
            SubscribeUnlock = newSc[index].SubscribeUnlock,
            DiscountPrice = newSc[index].DiscountPrice,
            Name = newSc[index].Name,
            Name2 = newSc[index].Name2,
            GoldCoins = newSc[index].GoldCoins,
            AD = newSc[index].AD,
            CD = newSc[index].CD
        };

        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.SecretAlbumsNextUI_Open, secretModel);
    }
}
