/*
 * Shows one album picture in a popup and offers two ways to save it: a download button that saves
 * at once for players with the free-download VIP privilege or after a played video ad, and a coin
 * button that charges the configured download cost. OnShow stores the picture index from userData,
 * loads the unlock list and calls SetupView, which picks the picture name by one of three paths
 * and wires both buttons. A BuyVip event reruns SetupView after half a second so the VIP state
 * shown stays current, and OnHide releases the loaded texture.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AlbumDetailDialog : UIBase
{
    int mLoadType = -1;
    ImageLoader mLoader = new ImageLoader();
    AlbumDetailPanel m_view_component;
    AlbumDetailUI m_ctrl;
    /// <summary>
    /// Unlock configs indexed directly by mIndex on the first and last paths of SetupView.
    /// </summary>
    List<LevelUnlockConfig> mSources;
    /// <summary>
    /// Zero-based picture index; the level lookup in SetupView uses mIndex + 1 as the level number.
    /// </summary>
    int mIndex;

    public AlbumDetailDialog(AlbumDetailUI ctrl)
        : base(ctrl)
    {
        this.uiName = "AlbumDetailUI";
        m_ctrl = ctrl;
    }

    protected override void BindView()
    {
        m_view_component = baseUI as AlbumDetailPanel;
    }
    protected override void RegisterListeners()
    {
        // Paired with the removal in UnregisterListeners so the handler does not outlive the
        // dialog.
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.BuyVip, OnBuyUpdate);
    }

    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.BuyVip, OnBuyUpdate);
    }

    void OnBuyUpdate(object data = null)
    {
        // The third argument makes the half-second delay ignore Unity's time scale, so the refresh
        // still runs if the game is paused.
        DOVirtual.DelayedCall(0.5f, RefreshView, true);
    }

    void RefreshView()
    {
        SetupView();
    }

    void Close()
    {
        CtrlCloseUI();
    }

    protected override void OnShow(object userData)
    {
        // The unboxing cast throws unless userData is a boxed int.
        mIndex = (int)userData;
        Debug.Log(mIndex);
        ButtonUtil.SetClick(m_view_component.btn_close, Close, false, true);
        // Loaded before SetupView, which indexes into this list.
        mSources = ConfigManager.GetLevelUnlockConfig();
        SetupView();
    }

    void SetupView()
    {
        AlbumDetailItem item = m_view_component.com_item;
        // Keeps the loader in a field so OnHide can dispose its texture; each call to
        // SetupView replaces the reference.
        mLoader = item.com_loader.GetChild("loader") as ImageLoader;
        // Captured once per SetupView, so the coin handlers charge the cost that was shown on the
        // button.
        var downloadCoinNum = ConfigManager.GetCommonConf().CoinsDownload;
        UnlockButton2 coinButton = (UnlockButton2)item.btn_download_coin;
        coinButton.title = ConvertExtensions.As<string>(downloadCoinNum, null, null, null);
        // Index 0 is used with the VIP privilege, 1 without it; the same check below also sets
        // is_vip.
        coinButton.down_load.selectedIndex = GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.FreeDownImage, 0, null, null)) ? 0 : 1;

        if (GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.FreeDownImage, 0, null, null)))
        {
            (item.btn_download as ClaimButton).have_vip.selectedIndex = 1;
            item.is_vip.selectedIndex = 1;
        }
        else
        {
            item.is_vip.selectedIndex = 0;
        }

        // Example: with MultiModal 5, indexes 0 to 3 take this branch and use mSources by index;
        // index 4 and above go on to look up level mIndex + 1.
        if (mIndex < GameHelper.GetCommonModel().MultiModal - 1)
        {
            ImageLoader2.SetImgLoader(item.com_loader.GetChild("loader") as ImageLoader, mSources[mIndex].Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
            // Each handler reads the mIndex field at click time, not at wiring time, because
            // lambdas capture the field.
            ButtonUtil.SetClick(item.btn_download, () =>
            {
                if (GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.FreeDownImage, 0, null, null)))
                {
                    ImageLoader2.SaveImageToAlbum(mSources[mIndex].Name, "LevelAlbums", null);
                    return;
                }

                // The picture is saved only when the callback reports the ad was played; a skipped
                // or failed ad saves nothing.
                GameHelper.ShowVideoAd("DownloadImage", (isPlayed) =>
                {
                    if (isPlayed) ImageLoader2.SaveImageToAlbum(mSources[mIndex].Name, "LevelAlbums", null);
                });
            }, false, true);


            ButtonUtil.SetClick(coinButton, () =>
            {
                // Cost is deducted only when GameHelper.Get101() is at least the cost; otherwise a
                // tip is shown and the gold purchase UI is opened, with nothing charged.
                if (GameHelper.Get101() >= downloadCoinNum)
                {
                    // Deduction happens before the save, so the coins are spent whatever the save
                    // does.
                    GameHelper.AddGold(-1 * downloadCoinNum);
                    ImageLoader2.SaveImageToAlbum(mSources[mIndex].Name, "LevelAlbums", null);
                    TrackingService.SendEvent(GameEvents2.Coinsbuy, GameEvents2.ShopEvents.download, 1);
                }
                else
                {
                    GameHelper.ShowTips("no_enough_gold", true);
                    UIDispatcher.Dispatch(UiMessageIds.BuygoldUI_Open, null);
                }
            }, false, true);
            return;
        }

        // Null when no entry in the list has this level, which sends control to the final fallback
        // below.
        LevelInfo conf = GameData.LevelUnlockListNew.Value.FirstOrDefault(info => info.level_ == mIndex + 1);
        var file_name = "";

        if (conf != null)
        {

            // The type selects which image config list supplies the name: 0 free, 1 ad, 2 special,
            // 3 VIP.
            if (conf.type == 0)
            {
                // Out-of-range indexes are clamped to the last entry and written back into the
                // shared LevelInfo; example: Count 3 and config_index 5 become 2.
                if (conf.config_index >= ConfigManager.GetFreeImageConfig().Count) conf.config_index = ConfigManager.GetFreeImageConfig().Count - 1;

                var cf = ConfigManager.GetFreeImageConfig()[conf.config_index];
                ImageLoader2.SetImgLoader(item.com_loader.GetChild("loader") as ImageLoader, cf.Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                file_name = cf.Name;
            }
            else if (conf.type == 1)
            {
                if (conf.config_index >= ConfigManager.GetADImageConfig().Count) conf.config_index = ConfigManager.GetADImageConfig().Count - 1;

                var cf = ConfigManager.GetADImageConfig()[conf.config_index];
                ImageLoader2.SetImgLoader(item.com_loader.GetChild("loader") as ImageLoader, cf.Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                file_name = cf.Name;
            }
            else if (conf.type == 2)
            {
                if (conf.config_index >= ConfigManager.GetSpecialImageConfig().Count) conf.config_index = ConfigManager.GetSpecialImageConfig().Count - 1;

                var cf = ConfigManager.GetSpecialImageConfig()[conf.config_index];
                ImageLoader2.SetImgLoader(item.com_loader.GetChild("loader") as ImageLoader, cf.Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                file_name = cf.Name;
            }
            else if (conf.type == 3)
            {
                if (conf.config_index >= ConfigManager.GetVIPImageConfig().Count) conf.config_index = ConfigManager.GetVIPImageConfig().Count - 1;

                var cf = ConfigManager.GetVIPImageConfig()[conf.config_index];
                ImageLoader2.SetImgLoader(item.com_loader.GetChild("loader") as ImageLoader, cf.Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                file_name = cf.Name;
            }

            // These handlers capture the local file_name chosen above rather than mSources.
            ButtonUtil.SetClick(item.btn_download, () =>
            {
                if (GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.FreeDownImage, 0, null, null)))
                {
                    ImageLoader2.SaveImageToAlbum(file_name, "LevelAlbums", null);
                    return;
                }

                GameHelper.ShowVideoAd("DownloadImage", (isPlayed) =>
                {
                    if (isPlayed) ImageLoader2.SaveImageToAlbum(file_name, "LevelAlbums", null);
                });
            }, false, true);


            ButtonUtil.SetClick(coinButton, () =>
            {
                if (GameHelper.Get101() >= downloadCoinNum)
                {
                    GameHelper.AddGold(-1 * downloadCoinNum);
                    ImageLoader2.SaveImageToAlbum(file_name, "LevelAlbums", null);
                    TrackingService.SendEvent(GameEvents2.Coinsbuy, GameEvents2.ShopEvents.download, 1);
                }
                else
                {
                    GameHelper.ShowTips("no_enough_gold", true);
                    UIDispatcher.Dispatch(UiMessageIds.BuygoldUI_Open, null);
                }
            }, false, true);
            // Returning here keeps the fallback below from rebinding the loader and buttons.
            return;
        }

        // Reached only for indexes past the first range with no matching level entry; it uses
        // mSources like the first branch.
        ImageLoader2.SetImgLoader(item.com_loader.GetChild("loader") as ImageLoader, mSources[mIndex].Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
        ButtonUtil.SetClick(item.btn_download, () =>
        {
            if (GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.FreeDownImage, 0, null, null)))
            {
                ImageLoader2.SaveImageToAlbum(mSources[mIndex].Name, "LevelAlbums", null);
                return;
            }

            GameHelper.ShowVideoAd("DownloadImage", (isPlayed) =>
            {
                if (isPlayed) ImageLoader2.SaveImageToAlbum(mSources[mIndex].Name, "LevelAlbums", null);
            });
        }, false, true);


        ButtonUtil.SetClick(coinButton, () =>
        {
            if (GameHelper.Get101() >= downloadCoinNum)
            {
                GameHelper.AddGold(-1 * downloadCoinNum);
                ImageLoader2.SaveImageToAlbum(mSources[mIndex].Name, "LevelAlbums", null);
                TrackingService.SendEvent(GameEvents2.Coinsbuy, GameEvents2.ShopEvents.download, 1);
            }
            else
            {
                GameHelper.ShowTips("no_enough_gold", true);
                UIDispatcher.Dispatch(UiMessageIds.BuygoldUI_Open, null);
            }
        }, false, true);
    }

    protected override void OnHide()
    {
        // The texture is disposed only while the loader itself is still alive and holds one.
        if (mLoader != null && !mLoader.isDisposed && mLoader.texture != null)
        {
            mLoader.texture.Dispose();
            mLoader.texture = null;
        }
        // Cleared so a later hide without a new SetupView does not touch the old loader.
        mLoader = null;

        if (mLoadType != -1)
        {
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.UnlockAlbums, mIndex);
        }
    }

    protected override void ConfigureUI(UIConfig bounds)
    {
        bounds.packageName = "LG_albums";
        bounds.assetName = "com_albumsDetail";

        // Shown on the popup layer with a mask behind it and no open or close animation.
        bounds.layerType = UILayer.Popup;
        bounds.isNeedOpenAnim = false;
        bounds.isNeedCloseAnim = false;
        bounds.isNeedUIMask = true;
    }
}
