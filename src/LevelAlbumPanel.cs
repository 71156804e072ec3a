/*
 * Drives a virtual list of level album cells: each cell gets a number, a type state, a click
 * action and, once its level is unlocked, a thumbnail image. OnShow creates a throttled refresh,
 * loads the level unlock configs and sizes the list. Scrolling and unlock events both reset
 * per-index load times and refresh the list, so RenderAlbumItem runs again for visible cells.
 * RenderAlbumItem picks the image source by comparing the index against the common model's
 * MultiModal value and the unlock list. OnHide releases every tracked loader texture and the pools
 * those loaders draw from.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using DontConfuse;

// 我的相册界面
public class LevelAlbumPanel :  UIBase
{
    private AlbumDetailPageLogic detailLogic;
    private AlbumsPanel view;
    /// <summary>
    /// Every ImageLoader that has ever rendered a cell, kept so OnHide can dispose its texture even
    /// after the virtual list has reused the cell.
    /// </summary>
    private readonly System.Collections.Generic.List<ImageLoader> loaders = new List<ImageLoader>();

    private readonly System.Collections.Generic.Dictionary<int, ImageLoader>
        loaderMap = new System.Collections.Generic.Dictionary<int, ImageLoader>();

    private readonly System.Collections.Generic.Dictionary<int, bool> loadedFlags = new Dictionary<int, bool>();

    /// <summary>
    /// Maps a reused cell's loader to the item index it last showed. The render skip only applies
    /// when the same cell still shows the same index, so a recycled cell never keeps another
    /// level's image.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<ImageLoader, int> cellIndices = new Dictionary<ImageLoader, int>();

    /// <summary>
    /// 防抖定时器
    /// </summary>
    public ActionThrottler invoker;

    private AlbumController controller;

    /// <summary>
    /// The controller is passed to the base class and also kept here. uiName is set before the base
    /// class uses it.
    /// </summary>
    public LevelAlbumPanel(AlbumController controller) : base(controller)
  {
    uiName = "AlubumUI";
    this.controller = controller;
  }

    protected override void OnInitialize()
    {
      // The loader pool is set up once when the panel awakes. OnHide disposes all of its entries.
      LoaderPool.Instance.Init(null, 24, 312, 310, true);
    }

    protected override void BindView()
    {
      view = baseUI as AlbumsPanel;
    }
    /// <summary>
    /// The order matters: invoker must exist and levelConfigs must be loaded before InitAlbumList,
    /// because that call sizes arrays from levelConfigs.Count and RegisterListEvents calls
    /// invoker.Invoke.
    /// </summary>
    protected override void OnShow(object data)
    {

        WebviewManager.Instance.SetDarkThough(false);
      // The throttled action zeroes every load time so each visible cell reloads, then re-renders
      // the list; it is created with a 0.2 second interval.
      invoker = new ActionThrottler(() =>
      {
          for (int i = 0; i < lastLoadTimes.Length; i++) {
              lastLoadTimes[i] = 0;
          }
          view.list_albums.RefreshVirtualList();
      }, TimeSpan.FromSeconds(0.2F));
      levelConfigs = ConfigManager.GetLevelUnlockConfig();
      // The list is made virtual before InitAlbumList sets itemRenderer and numItems, so only
      // visible cells are created and reused.
      view.list_albums.SetVirtual();
      ButtonUtil.SetClick(view.btn_close1, OnCloseClicked);
      // 初始化相册
      InitAlbumList();
    }

    protected override void ConfigureUI(UIConfig config)
    {
      config.packageName = "LG_albums";
      config.assetName = "com_albums";
      config.layerType = UILayer.Popup;
      config.isNeedOpenAnim = false;
      config.isNeedCloseAnim = false;
      config.isNeedUIMask = true;
    }

    /// <summary>
    /// Undoes the dark setting from OnShow, then frees memory in order: textures of tracked
    /// loaders, loader references on live cells, the index maps, the pooled loaders and the
    /// materials.
    /// </summary>
    protected override void OnHide()
    {
        WebviewManager.Instance.SetDarkThough(true);
        foreach (ImageLoader loader in loaders)
      {
        if (loader != null && !loader.isDisposed)
        {
          if(loader.texture != null) loader.texture.Dispose();
          loader.texture = null;
        }
      }
      // Only the cells that currently exist are children of a virtual list, so this detaches
      // loaders from those cells alone.
      for (int i = 0; i < view.list_albums.numChildren; i++)
      {
        var item = view.list_albums.GetChildAt(i) as AlbumItem;
        if (item != null && item.com_loader.loader != null)
        {
          item.com_loader.loader = null;
        }
      }
      loaderMap.Clear();
      loadedFlags.Clear();
      LoaderPool.Instance.DisposeAll();
      ImageLoader2.ClearMaterialPool();
      // Runs after every reference above is dropped, so the freed textures can actually be
      // reclaimed.
      Resources.UnloadUnusedAssets();
      MemoryMonitor.CleanMemoryMonitor();
    }

    protected override void RegisterListeners()
    {
      // Paired with the RemoveListener call in UnregisterListeners so the handler never outlives
      // the panel.
      EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.UnlockAlbums, OnAlbumsUnlocked);
    }

    protected override void UnregisterListeners()
    {
      EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.UnlockAlbums, OnAlbumsUnlocked);
    }

    /// <summary>
    /// Time of the last image load for each level index, taken from GameHelper.GetNowTime(false); 0
    /// forces the next render of that index to load again.
    /// </summary>
    long[] lastLoadTimes;

    List<LevelUnlockConfig> levelConfigs;
    private const int PageItemCount = 18;
    private const int ColumnCount = 3;
    private RequestHandle requestHandle;
    /// <summary>
    /// Per-index name recorded after a load is issued. The unlock-list path compares it with the
    /// current texture name to decide whether to reload.
    /// </summary>
    private string[] loadedNames;

    /// <summary>
    /// Both arrays use the level config count, the same value as numItems, so every index passed to
    /// RenderAlbumItem is in range. itemRenderer is set before numItems so the first cells render
    /// through it.
    /// </summary>
    void InitAlbumList(object data = null)
    {
        lastLoadTimes = new long[levelConfigs.Count];
        loadedNames = new string[levelConfigs.Count];
        view.list_albums.itemRenderer = RenderAlbumItem;
        view.list_albums.numItems = levelConfigs.Count;
        RegisterListEvents();
    }

    void OnCloseClicked()
    {

        CtrlCloseUI();
    }

    void RegisterListEvents()
    {
      view.list_albums.scrollPane.onScroll.Add(OnListChanged);
      
      // Sends the first paint through the throttler as well, which also zeroes the load times.
      RequestRefresh();
    }

    void OnListChanged()
    {
      RequestRefresh();
    }

    void RequestRefresh()
    {
      invoker.Invoke();
    }

    /// <summary>
    /// data must be a boxed int holding a level index. A null value or any other type throws when
    /// unboxed. Zeroing that index lets its next render reload the image.
    /// </summary>
    void OnAlbumsUnlocked(object data = null)
    {
      lastLoadTimes[(int) data] = 0;
      view.list_albums.RefreshVirtualList();
    }

        /// <summary>
        /// Works in two passes. The first sets the number label, the type state and the click
        /// action on every call; the second handles the image and may return early. A level is
        /// unlocked when GetLevel() &gt; index + 1; with current level 7, indexes 0 to 5 open the
        /// detail UI and the others show the lv_unlock tip.
        /// </summary>
        void RenderAlbumItem(int index, ListItemBase obj)
        {
            var item = obj as AlbumItem;
            item.text_num.text = (index + 1).ToString();
            // With MultiModal = 5, indexes 0 to 3 take this branch and always use type 0. From
            // index 4 on, the type comes from the unlock list.
            if (index < GameHelper.GetCommonModel().MultiModal - 1)
            {
                item.type_.selectedIndex = 0;
                if (GameHelper.GetLevel() > index + 1)
                {
                    ButtonUtil.SetClick(item, () =>
                    {
                        UIDispatcher.Dispatch(UiMessageIds.AlbumDetailUI_Open, index);
                    });
                }
                else
                {
                    ButtonUtil.SetClick(item, () =>
                    {
                        GameHelper.ShowTips("lv_unlock", true);
                    });
                }
            }
            else
            {
                // Looks up the unlock entry whose level_ is index + 1; if there is none, the type
                // falls back to 0.
                LevelInfo levelUnlock = GameData.LevelUnlockListNew.Value.FirstOrDefault(l => l.level_ == index + 1);
                if(levelUnlock != null) item.type_.selectedIndex = levelUnlock.type;
                else
                    item.type_.selectedIndex = 0;

                if (GameHelper.GetLevel() > index + 1)
                {
                    ButtonUtil.SetClick(item, () =>
                    {
                        UIDispatcher.Dispatch(UiMessageIds.AlbumDetailUI_Open, index);
                    });
                }
                else
                {
                    ButtonUtil.SetClick(item, () =>
                    {
                        GameHelper.ShowTips("lv_unlock", true);
                    });
                }
            }

            // Per-item throttle: an item re-rendered into the same cell within 1 time unit of its last load skips the
            // image work, though its click handler and type were already refreshed above.
            // Resetting lastLoadTimes to 0 (throttled refresh, unlock event) forces the next
            // render to reload.
            var cellLoader = item.com_loader.GetChild("loader") as ImageLoader;
            int shownIndex;
            // The cell is skipped only when all three hold: less than 1 time unit since this index
            // loaded, the loader exists, and the cell still shows this index.
            if (GameHelper.GetNowTime(false) < lastLoadTimes[index] + 1 && cellLoader != null
                && cellIndices.TryGetValue(cellLoader, out shownIndex) && shownIndex == index)
                return;
            lastLoadTimes[index] = GameHelper.GetNowTime(false);
            if (cellLoader != null) cellIndices[cellLoader] = index;
            // Every loader that is ever rendered is tracked once, so OnHide can dispose its
            // texture. Virtual list cells are reused, which is why duplicates are skipped.
            if (!loaders.Contains(item.com_loader.GetChild("loader") as ImageLoader))
                loaders.Add(item.com_loader.GetChild("loader") as ImageLoader);
            // Same threshold as in the first pass: these early levels always take their image
            // straight from levelConfigs.
            if (index < GameHelper.GetCommonModel().MultiModal - 1)
            {
                if (GameHelper.GetLevel() > index + 1)
                {
                    item.isUnlock.selectedIndex = 1;
                    // Loads only when the cell has no texture or its texture name differs from the
                    // config name. The callback logs the loaded texture name.
                    if (item.com_loader.loader.texture == null || item.com_loader.loader.texture.nativeTexture.name != levelConfigs[index].Name)
                    {
                        ImageLoader2.SetImgLoader(item.com_loader.GetChild("loader") as ImageLoader, levelConfigs[index].Name,
                            result => Debug.Log(item.com_loader.loader.texture.nativeTexture.name), "LevelAlbums/", "LevelAlbums", true,
                            false);
                        loadedNames[index] = levelConfigs[index].Name;
                    }

                    item.touchable = true;
                    return;
                }

                item.isUnlock.selectedIndex = 0;
                return;
            }
            // Looked up again because the lookup in the first pass was scoped to its branch.
            LevelInfo level = GameData.LevelUnlockListNew.Value.FirstOrDefault(l => l.level_ == index + 1);
      


    
            if (GameHelper.GetLevel() > index + 1)
            {
                if (level != null)
                {
                    item.isUnlock.selectedIndex = 1;
                    // Here the check is against loadedNames rather than the config name, so the
                    // image chosen from a type list is tested against what this index last
                    // recorded.
                    if (item.com_loader.loader.texture == null || item.com_loader.loader.texture.nativeTexture.name != loadedNames[index])
                    {
                        // The type selects one of four image config lists; a type outside 0 to 3
                        // loads nothing. config_index is clamped to the list's last entry, e.g.
                        // Count 10 and config_index 12 give 9, and the clamp is written back to
                        // the shared LevelInfo.
                        if (level.type == 0)
                        {
                            if (level.config_index >= ConfigManager.GetFreeImageConfig().Count)
                            {
                                level.config_index = ConfigManager.GetFreeImageConfig().Count - 1;
                            }
                            var image = ConfigManager.GetFreeImageConfig()[level.config_index];
                            ImageLoader2.SetImgLoader(item.com_loader.GetChild("loader") as ImageLoader, image.Name, null,
                                "LevelAlbums/", "LevelAlbums", true,false);
                            loadedNames[index] = levelConfigs[index].Name;
                            return;
                        }
                        else if (level.type == 1)
                        {
                            if (level.config_index >= ConfigManager.GetADImageConfig().Count)
                            {
                                level.config_index = ConfigManager.GetADImageConfig().Count - 1;
                            }
                            var image1 = ConfigManager.GetADImageConfig()[level.config_index];
                            ImageLoader2.SetImgLoader(item.com_loader.GetChild("loader") as ImageLoader,
                                image1.Name, null,  "LevelAlbums/", "LevelAlbums", true, false);
                            loadedNames[index] = levelConfigs[index].Name;
                            return;
                        }
                        else if (level.type == 2)
                        {
                            if (level.config_index >= ConfigManager.GetSpecialImageConfig().Count)
                            {
                                level.config_index = ConfigManager.GetSpecialImageConfig().Count - 1;
                            }
                            var image2 = ConfigManager.GetSpecialImageConfig()[level.config_index];
                            ImageLoader2.SetImgLoader(item.com_loader.GetChild("loader") as ImageLoader, image2.Name, null,
                                "LevelAlbums/", "LevelAlbums", true,false);
                            loadedNames[index] = levelConfigs[index].Name;
                            return;
                        }else if (level.type == 3)
                        {
                            if (level.config_index >= ConfigManager.GetVIPImageConfig().Count)
                            {
                                level.config_index = ConfigManager.GetVIPImageConfig().Count - 1;
                            }
                            var image3 = ConfigManager.GetVIPImageConfig()[level.config_index];
                            ImageLoader2.SetImgLoader(item.com_loader.GetChild("loader") as ImageLoader, 
                                image3.Name, null,  "LevelAlbums/", "LevelAlbums", true, false);
                            loadedNames[index] = levelConfigs[index].Name;
                            return;
                        }
                    }
                }
                else
                {
                    // With no unlock entry, an unlocked level falls back to its levelConfigs
                    // image.
                    item.isUnlock.selectedIndex = 1;
                    if (item.com_loader.loader.texture == null || item.com_loader.loader.texture.nativeTexture.name != levelConfigs[index].Name)
                    {
                        ImageLoader2.SetImgLoader(item.com_loader.GetChild("loader") as ImageLoader, levelConfigs[index].Name,
                            null, "LevelAlbums/", "LevelAlbums", true, false);
                        loadedNames[index] = levelConfigs[index].Name;
                        return;
                    }
                }
            }
            else
            {
                // Locked cells only switch to the locked state; their loader texture is left
                // unchanged here.
                item.isUnlock.selectedIndex = 0;
            }
        }
}
