/*
 * Runs a popup that offers four level albums to unlock: a free card (with a swap to a second free
 * album), an ad card, a special card and a VIP card. On each show, InitUnlockItems picks a config
 * index for each card from GameData, falling back to PlayerPrefs. It clamps that index into the
 * card's config list, loads the image and wires the buttons. Every unlock path ends in
 * SelectLevel, which records the choice, resets every stored pick to -1, closes the popup and
 * opens the game. A BuyVip event reruns only the special and VIP card setup through
 * RefreshUnlockItems.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 选择关卡界面
/// </summary>
public class UnlockLevelNewPanel : UIBase
{
    #region UI相关

    /// <summary>
    /// The controller passed to the constructor, which also goes to the base class.
    /// </summary>
    private UnlockLevelController controller;

    /// <summary>
    /// When true, SelectLevel dispatches OpenGame; when false, it opens the game UI instead. It is
    /// assigned only when OnShow gets a non-null payload, so a later show with a null payload keeps
    /// the value an earlier show set.
    /// </summary>
    private bool openGameDirectly;

    /// <summary>
    /// Picture loaders of the four main cards, filled by InitUnlockItems and emptied by OnHide. The
    /// swapped free card's loader (item_0_re) is not tracked here.
    /// </summary>
    List<ImageLoader> itempicturelist = new List<ImageLoader>();
    #endregion
    #region 事件绑定

    /// <summary>
    /// 保存当前UI对象
    /// </summary>
    private UnlockLevelListDialog unlockLevelUI { get; set; }

    #endregion

    /// <summary>
    /// Only the UI name and controller are set here; package, asset and layer come from
    /// ConfigureUI.
    /// </summary>
    public UnlockLevelNewPanel(UnlockLevelController command) : base(command)
    {
        uiName = "UnlockLevelNewUI";
        controller = command;
    }

    protected override void OnInitialize()
    {
    }

    /// <summary>
    /// Loads the asset from the named package as a popup with a background mask and with no open or
    /// close animation.
    /// </summary>
    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "LG_End";
        config.assetName = "com_unlockLevelNew";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    protected override void BindView()
    {
        // Every other method reads the dialog through unlockLevelUI, so baseUI must be an
        // UnlockLevelListDialog; with as, any other type leaves this null.
        unlockLevelUI = baseUI as UnlockLevelListDialog;
    }

    protected override void OnShow(object data)
    {
        if (data != null)
        {
            openGameDirectly = (bool)data;
        }
        // InitUnlockItems rebuilds all cards from the stored picks and re-adds the four loaders
        // that OnHide released, before the close button is wired.
        InitUnlockItems();
        ButtonUtil.SetClick(unlockLevelUI.btn_close, () => OnCloseClicked(), false, true);
    }

    /// <summary>
    /// This is the listener for GameMessageIds.BuyVip. It redraws only the special (Item2) and VIP
    /// (Item3) cards, because buying a membership changes only their blur, button mode and click
    /// actions. It indexes the config lists with the stored picks, clamped the same way
    /// InitUnlockItems clamps them.
    /// </summary>
    private void RefreshUnlockItems(object data = null)
    {
        bool have_special = GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.SLVLevel, 0, null, null));
        List<SpecialImageLibraryConfig> special_list = ConfigManager.GetSpecialImageConfig();
        // Clamp keeps the stored pick inside the list. A -1 left by SelectLevel maps to 0, and a
        // pick of 7 against 5 entries maps to 4. The list must hold at least one entry for the
        // lookup below to succeed.
        int special_idx = Mathf.Clamp(GameData.LevelUnlockSpecial.Value, 0, special_list.Count - 1);
        SpecialImageLibraryConfig special_ImageLibrary = special_list[special_idx];
        // Blur is set or cancelled directly here because the picture is already loaded;
        // InitUnlockItems does the same inside the load callback instead.
        if (special_ImageLibrary.State == 1 && !have_special)
        {
            ImageLoader2.SetImageBlur(unlockLevelUI.Item2.Picture.picture);
        }
        else
        {
            ImageLoader2.CancelImageBlur(unlockLevelUI.Item2.Picture.picture);
        }
        // With the privilege, skip unlocks at once and the pay button hides. Without it, skip
        // opens the VIP club and the pay button offers a coin price if the config sets one.
        if (have_special)
        {
            unlockLevelUI.Item2.btn_unlock.visible = false;
            unlockLevelUI.Item2.type.selectedIndex = 0;
            ButtonUtil.SetClick(unlockLevelUI.Item2.btn_skip, () =>
            {
               SelectLevel(2, special_idx);
            }, false, true);
        }
        else
        {
            unlockLevelUI.Item2.type.selectedIndex = 2;
            unlockLevelUI.Item2.btn_unlock.visible = true;
            ButtonUtil.SetClick(unlockLevelUI.Item2.btn_skip, () => UIDispatcher.Dispatch(UiMessageIds.VipClubViewUI_Open, null), false, true);
            // A price of zero or less hides the pay button, leaving skip, which opens the VIP
            // club, as the card's only action.
            if (special_ImageLibrary.GoldCoins > 0)
            {
                unlockLevelUI.Item2.btn_unlock.pay_type.selectedIndex = 1;
                unlockLevelUI.Item2.btn_unlock.text = special_ImageLibrary.GoldCoins.ToString();
                ButtonUtil.SetClick(unlockLevelUI.Item2.btn_unlock, () =>
                {
                    // Coins are deducted before SelectLevel records the unlock. With 120 coins and
                    // a price of 100 the balance drops to 20. With 80 coins nothing is charged; a
                    // tip shows and the gold shop opens.
                    if (GameData.Coin.Value >= special_ImageLibrary.GoldCoins)
                    {
                        GameHelper.AddGold(-special_ImageLibrary.GoldCoins);
                        SelectLevel(2, special_idx);
                        Debug.Log("///////金币解锁");
                        return;
                    }
                    GameHelper.ShowTips("no_enough_gold", true);
                    UIDispatcher.Dispatch(UiMessageIds.BuygoldUI_Open, null);
                }, false, true);
            }
            else
            {
                unlockLevelUI.Item2.btn_unlock.visible = false;
            }
        }
        // The VIP card repeats the special card's steps, using the VipLevel privilege, the VIP
        // config list, card type 3 and display state 3.
        bool have_vip = GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.VipLevel, 0, null, null));
        List<VipImageLibraryConfig> vip_list = ConfigManager.GetVIPImageConfig();
        int vip_idx = Mathf.Clamp(GameData.LevelUnlockVIP.Value, 0, vip_list.Count - 1);
        VipImageLibraryConfig vip_ImageLibrary = vip_list[vip_idx];
        if (vip_ImageLibrary.State == 1 && have_vip == false)
            ImageLoader2.SetImageBlur(unlockLevelUI.Item3.Picture.picture);
        else
            ImageLoader2.CancelImageBlur(unlockLevelUI.Item3.Picture.picture);
        if (have_vip)
        {
            unlockLevelUI.Item3.btn_unlock.visible = false;
            unlockLevelUI.Item3.type.selectedIndex = 0;
            ButtonUtil.SetClick(unlockLevelUI.Item3.btn_skip, () => {
              SelectLevel(3, vip_idx);
            }, false, true);
        }
        else
        {
            unlockLevelUI.Item3.type.selectedIndex = 3;
            unlockLevelUI.Item3.btn_unlock.visible = true;
            ButtonUtil.SetClick(unlockLevelUI.Item3.btn_skip, () => UIDispatcher.Dispatch(UiMessageIds.VipClubViewUI_Open, null), false, true);
            if (vip_ImageLibrary.GoldCoins > 0)
            {
                unlockLevelUI.Item3.btn_unlock.pay_type.selectedIndex = 1;
                unlockLevelUI.Item3.btn_unlock.text = vip_ImageLibrary.GoldCoins.ToString();
                ButtonUtil.SetClick(unlockLevelUI.Item3.btn_unlock, () =>
                {
                    if (GameData.Coin.Value >= vip_ImageLibrary.GoldCoins)
                    {
                        GameHelper.AddGold(-vip_ImageLibrary.GoldCoins);
                        SelectLevel(3, vip_idx);
                        Debug.Log("///////金币解锁");
                        return;
                    }
                    GameHelper.ShowTips("no_enough_gold", true);
                    UIDispatcher.Dispatch(UiMessageIds.BuygoldUI_Open, null);
                }, false, true);
            }
            else
            {
                unlockLevelUI.Item3.btn_unlock.visible = false;
            }
        }
    }

    protected override void OnHide()
    {
        // For each tracked loader that is not yet disposed and still holds a texture, the blur is
        // cancelled and the texture reference dropped.
        foreach (ImageLoader loader in itempicturelist)
        {
            if (loader != null && !loader.isDisposed)
            {
                if (loader.texture != null)
                {
                    ImageLoader2.CancelImageBlur(loader);
                    loader.texture = null;
                }
                if (loader.texture != null)
                {
                    loader.texture.Dispose();
                    loader.texture = null;
                }
            }
        }
        // Clearing is needed because InitUnlockItems adds the same four loaders again on every
        // show.
        itempicturelist.Clear();
    }

    private void InitUnlockItems()
    {
        Debug.Log(JsonConvert.SerializeObject(ConfigManager.GetConfig<FreeImageLibraryConfig>()) + "..................");
        Debug.Log(JsonConvert.SerializeObject(ConfigManager.GetConfig<AdImageLibraryConfig>()) + "..................");
        Debug.Log(JsonConvert.SerializeObject(ConfigManager.GetConfig<SpecialImageLibraryConfig>()) + "..................");
        Debug.Log(JsonConvert.SerializeObject(ConfigManager.GetConfig<VipImageLibraryConfig>()) + "..................");
        ConfigManager.GetVIPImageConfig();
        itempicturelist.Add(unlockLevelUI.Item0.Picture.picture);
        itempicturelist.Add(unlockLevelUI.Item1.Picture.picture);
        itempicturelist.Add(unlockLevelUI.Item2.Picture.picture);
        itempicturelist.Add(unlockLevelUI.Item3.Picture.picture);
        // PlayerPrefs holds the fallback picks: one key per card, plus Free_Alubum_1 for the
        // swapped free album. Each key reads -1 when unset, and SelectLevel writes -1 back to all
        // of them.
        int local_alubum_free_index = PlayerPrefs.GetInt("Free_Alubum_0", -1);
        int local_alubum_index = PlayerPrefs.GetInt("AD_Alubum", -1);
        int local_special_alubum_index = PlayerPrefs.GetInt("Spec_Alubum", -1);
        int local_vip_alubum_index = PlayerPrefs.GetInt("Vip_Alubum", -1);
        // A GameData pick below zero counts as none held, so the PlayerPrefs value is copied in. A
        // held pick of 3 stays 3 even if PlayerPrefs holds 5, and the copied value may itself
        // still be -1.
        if(GameData.LevelUnlockFree.Value < 0)
        {
            GameData.LevelUnlockFree.Value = local_alubum_free_index;
        }
        if (GameData.LevelUnlockAD.Value < 0)
        {
            GameData.LevelUnlockAD.Value = local_alubum_index;
        }
        if (GameData.LevelUnlockSpecial.Value < 0)
        {
            GameData.LevelUnlockSpecial.Value = local_special_alubum_index;
        }
        if (GameData.LevelUnlockVIP.Value < 0)
        {
            GameData.LevelUnlockVIP.Value = local_vip_alubum_index;
        }
        Debug.Log(string.Format("DataMgr.LevelUnlockFree.Value----------------{0}", GameData.LevelUnlockFree.Value));
        List<FreeImageLibraryConfig> config0 = ConfigManager.GetFreeImageConfig();
        int free_ImageLibrary_idx = GameData.LevelUnlockFree.Value;
        //没有数据的话用第1张
        if (free_ImageLibrary_idx < 0 || free_ImageLibrary_idx >= config0.Count)
        {
            // Out-of-range picks move to the nearest end: -1 becomes 0, and with 6 entries 9
            // becomes 5. The config list must not be empty.
            free_ImageLibrary_idx = free_ImageLibrary_idx < 0 ? 0 : config0.Count - 1;
        }
        var free_ImageLibrary = ConfigManager.GetFreeImageConfig()[free_ImageLibrary_idx];

        // The free card's pay button takes mode 2, and the swapped card's unlock button is hidden,
        // so a swapped card offers no further swap.
        unlockLevelUI.Item0.btn_unlock.pay_type.selectedIndex = 2;
        unlockLevelUI.item_0_re.btn_unlock.visible = false;
        // Blur is added in the load callback, after the image is set. The free card blurs whenever
        // State is 1, since no privilege applies to it.
        ImageLoader2.SetImgLoader(unlockLevelUI.Item0.Picture.picture, free_ImageLibrary.Name, (ImageLoadResult result) =>
        {
            if (free_ImageLibrary.State == 1)
            {
                ImageLoader2.SetImageBlur(unlockLevelUI.Item0.Picture.picture);
            }
        }, "LevelAlbums/", "LevelAlbums", true, false, false);

        // The second free album is read straight from PlayerPrefs rather than GameData and is
        // clamped the same way: -1 becomes 0 and a value past the end becomes the last index.
        int Free_Alubum_1 = PlayerPrefs.GetInt("Free_Alubum_1", -1);
        List<FreeImageLibraryConfig> config = ConfigManager.GetFreeImageConfig();
        if (Free_Alubum_1 < 0)
        {
            Free_Alubum_1 = 0;
        }
        else if (Free_Alubum_1 >= config.Count)
        {
            Free_Alubum_1 = config.Count - 1;
        }
        var free_ImageLibrary_1 = ConfigManager.GetFreeImageConfig()[Free_Alubum_1];
        ImageLoader2.SetImgLoader(unlockLevelUI.item_0_re.Picture.picture, free_ImageLibrary_1.Name, (ImageLoadResult result) =>
        {
            if (free_ImageLibrary_1.State == 1)
            {
                ImageLoader2.SetImageBlur(unlockLevelUI.item_0_re.Picture.picture);
            }
        }, "LevelAlbums/", "LevelAlbums", true, false, false);
        ButtonUtil.SetClick(unlockLevelUI.Item0.btn_unlock, () =>
        {
            // The refresh swaps the free pick to the Free_Alubum_1 album. Each skip button records
            // the album its own card shows, so after this the refreshed album is unlocked rather
            // than the one first shown.
            PlayerPrefs.SetInt("unlock_refresh", 0);
            GameData.LevelUnlockFree.Value = Free_Alubum_1;
            unlockLevelUI.Item0.visible=false;
            unlockLevelUI.item_0_re.visible = true;
        }, false, true);


        // unlock_refresh defaults to 1, which shows the original card. The swap button writes 0,
        // so the swapped card stays up across reopenings until SelectLevel writes 1 again.
        if (PlayerPrefs.GetInt("unlock_refresh", 1) == 1)
        {
            unlockLevelUI.Item0.visible = true;
            unlockLevelUI.item_0_re.visible = false;
        }
        else
        {
            unlockLevelUI.Item0.visible = false;
            unlockLevelUI.item_0_re.visible = true;
        }
        // Both skip handlers capture the indices clamped during this show, so each unlocks the
        // album its card displays.
        ButtonUtil.SetClick(unlockLevelUI.Item0.btn_skip, () => {
          SelectLevel(0, free_ImageLibrary_idx);
        }, false, true);
        ButtonUtil.SetClick(unlockLevelUI.item_0_re.btn_skip, () => {
          SelectLevel(0, Free_Alubum_1);
        }, false, true);


        List<AdImageLibraryConfig> config1 = ConfigManager.GetADImageConfig();
        int ad_ImageLibrary_idx = GameData.LevelUnlockAD.Value;
        //没有数据的话用第1张
        if (ad_ImageLibrary_idx < 0 || ad_ImageLibrary_idx >= config1.Count)
        {
            ad_ImageLibrary_idx = ad_ImageLibrary_idx < 0 ? 0 : config1.Count - 1;
        }
        var ad_ImageLibrary = ConfigManager.GetADImageConfig()[ad_ImageLibrary_idx];
        ImageLoader2.SetImgLoader(unlockLevelUI.Item1.Picture.picture, ad_ImageLibrary.Name, (ImageLoadResult result) =>
        {
            if (ad_ImageLibrary.State == 1)
            {
                ImageLoader2.SetImageBlur(unlockLevelUI.Item1.Picture.picture);
            }
        }, "LevelAlbums/", "LevelAlbums", true, false, false);
        unlockLevelUI.Item1.btn_unlock.pay_type.selectedIndex = 3;
        // Skip on the ad card plays a video ad first. Only a true result in the callback calls
        // SelectLevel; a false result unlocks nothing and leaves the popup open.
        ButtonUtil.SetClick(unlockLevelUI.Item1.btn_skip, () =>
        {
            Debug.Log("///////播放广告解锁");
            GameHelper.ShowVideoAd("UnlockLevel",(_b)=> {
                if (_b)
                    SelectLevel(1, ad_ImageLibrary_idx);
            });
        }, false, true);

        // The special card uses its own config list and the SLVLevel privilege; card type 1 in
        // SelectLevel belongs to the ad card above.
        List<SpecialImageLibraryConfig> config3 = ConfigManager.GetSpecialImageConfig();
        int special_ImageLibrary_idx = GameData.LevelUnlockSpecial.Value;
        //没有数据的话用第1张
        if (special_ImageLibrary_idx < 0 || special_ImageLibrary_idx >= config3.Count)
        {
            special_ImageLibrary_idx = special_ImageLibrary_idx < 0 ? 0 : config3.Count - 1;
        }
        // The privilege is read once here and captured by the load callback, so the blur reflects
        // the state at show time. A later BuyVip event is handled by RefreshUnlockItems.
        var have_special = GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.SLVLevel, 0, null, null));
        var special_ImageLibrary = ConfigManager.GetSpecialImageConfig()[special_ImageLibrary_idx];
        ImageLoader2.SetImgLoader(unlockLevelUI.Item2.Picture.picture, special_ImageLibrary.Name, (ImageLoadResult result) =>
        {
            if (special_ImageLibrary.State == 1 && have_special == false)
            {
                ImageLoader2.SetImageBlur(unlockLevelUI.Item2.Picture.picture);
            }
        }, "LevelAlbums/", "LevelAlbums", true, false, false);
        Debug.Log(string.Format("DataMgr.LevelUnlockSpecial.Value======{0} {1}", GameData.LevelUnlockSpecial.Value, have_special));
        if (have_special)
        {
            unlockLevelUI.Item2.btn_unlock.visible = false;
            unlockLevelUI.Item2.type.selectedIndex = 0;
            ButtonUtil.SetClick(unlockLevelUI.Item2.btn_skip, () => {
              SelectLevel(2, special_ImageLibrary_idx);
            }, false, true);
        }
        else
        {
            // Display state 2 marks the special card as locked and state 0 as available; the VIP
            // card uses 3 for its locked state.
            unlockLevelUI.Item2.type.selectedIndex = 2;
            unlockLevelUI.Item2.btn_unlock.visible = true;
            ButtonUtil.SetClick(unlockLevelUI.Item2.btn_skip, () => UIDispatcher.Dispatch(UiMessageIds.VipClubViewUI_Open, null), false, true);
            // A price of zero or less hides the pay button, so the card can then only be opened
            // through the VIP club.
            if (special_ImageLibrary.GoldCoins > 0)
            {
                unlockLevelUI.Item2.btn_unlock.pay_type.selectedIndex = 1;
                unlockLevelUI.Item2.btn_unlock.text = special_ImageLibrary.GoldCoins.ToString();
                ButtonUtil.SetClick(unlockLevelUI.Item2.btn_unlock, () =>
                {
                    if (GameData.Coin.Value >= special_ImageLibrary.GoldCoins)
                    {
                        GameHelper.AddGold(-special_ImageLibrary.GoldCoins);
                        SelectLevel(2, special_ImageLibrary_idx);
                        // A coin purchase of the special card is reported as unlock_svip, and the
                        // VIP card's as unlock_vip.
                        TrackingService.SendEvent(GameEvents2.Coinsbuy, 
                            GameEvents2.ShopEvents.unlock_svip, 1);
                        Debug.Log("///////金币解锁");
                        return;
                    }
                    GameHelper.ShowTips("no_enough_gold", true);
                    UIDispatcher.Dispatch(UiMessageIds.BuygoldUI_Open, null);
                }, false, true);
            }
            else
            {
                unlockLevelUI.Item2.btn_unlock.visible = false;
            }
        }

        // The VIP card follows the special card's steps: clamp, load with a privilege-dependent
        // blur, then wire skip and pay according to the VipLevel privilege.
        bool have_vip = GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.VipLevel, 0, null, null));
        List<VipImageLibraryConfig> config4 = ConfigManager.GetVIPImageConfig();
        int vip_ImageLibrary_idx = GameData.LevelUnlockVIP.Value;
        //没有数据的话用第1张
        if (vip_ImageLibrary_idx < 0 || vip_ImageLibrary_idx >= config4.Count)
        {
            vip_ImageLibrary_idx = vip_ImageLibrary_idx < 0 ? 0 : config4.Count - 1;
        }
        var vip_ImageLibrary = ConfigManager.GetVIPImageConfig()[vip_ImageLibrary_idx];
        ImageLoader2.SetImgLoader(unlockLevelUI.Item3.Picture.picture, vip_ImageLibrary.Name, (ImageLoadResult result) =>
        {
            if (vip_ImageLibrary.State == 1 && have_vip == false)
            {
                ImageLoader2.SetImageBlur(unlockLevelUI.Item3.Picture.picture);
            }
        }, "LevelAlbums/", "LevelAlbums", true, false, false);
        if (have_vip)
        {
            unlockLevelUI.Item3.btn_unlock.visible = false;
            unlockLevelUI.Item3.type.selectedIndex = 0;
            ButtonUtil.SetClick(unlockLevelUI.Item3.btn_skip, () => {
              SelectLevel(3, vip_ImageLibrary_idx);
            }, false, true);
        }
        else
        {
            unlockLevelUI.Item3.type.selectedIndex = 3;
            unlockLevelUI.Item3.btn_unlock.visible = true;
            ButtonUtil.SetClick(unlockLevelUI.Item3.btn_skip, () => UIDispatcher.Dispatch(UiMessageIds.VipClubViewUI_Open, null), false, true);
            if (vip_ImageLibrary.GoldCoins > 0)
            {
                unlockLevelUI.Item3.btn_unlock.pay_type.selectedIndex = 1;
                unlockLevelUI.Item3.btn_unlock.text = vip_ImageLibrary.GoldCoins.ToString();
                ButtonUtil.SetClick(unlockLevelUI.Item3.btn_unlock, () =>
                {
                    // Same coin rule as the special card: the balance must be at least the price,
                    // the price is deducted before SelectLevel, and a short balance opens the gold
                    // shop.
                    if (GameData.Coin.Value >= vip_ImageLibrary.GoldCoins)
                    {
                        GameHelper.AddGold(-vip_ImageLibrary.GoldCoins);
                        SelectLevel(3, vip_ImageLibrary_idx);
                        Debug.Log("///////金币解锁");
                        TrackingService.SendEvent(GameEvents2.Coinsbuy,
                            GameEvents2.ShopEvents.unlock_vip, 1);
                        return;
                    }
                    GameHelper.ShowTips("no_enough_gold", true);
                    UIDispatcher.Dispatch(UiMessageIds.BuygoldUI_Open, null);
                }, false, true);
            }
            else
            {
                unlockLevelUI.Item3.btn_unlock.visible = false;
            }
        }
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private void OnCloseClicked()
    {
        // Closing without a pick dispatches ExitGame and closes the end UI before this popup
        // closes; no level is recorded on this path.
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ExitGame, null);
        UIDispatcher.Dispatch(UiMessageIds.NewEndUI_Close, null);
        CtrlCloseUI();
    }

    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.BuyVip, RefreshUnlockItems);
    }

    /// <summary>
    /// 记录解锁的关卡并进入游戏
    /// </summary>
    public void SelectLevel(int type_, int id)
    {
        // type_ is 0 to 3 for the free, ad, special or VIP card, as the callers pass it, and id is
        // the config index in that card's list. The entry is tied to the level GameHelper.GetLevel
        // returns.
        LevelInfo levelUnlockInfo = new LevelInfo();

        levelUnlockInfo.level_ = GameHelper.GetLevel();
        levelUnlockInfo.type = type_;
        levelUnlockInfo.config_index = id;
        GameData.LevelUnlockListNew.Value.Add(levelUnlockInfo);
        // The list is saved as soon as the entry is added, before the stored picks are reset
        // below.
        GameData.LevelUnlockListNew.Save();
        // All four picks and every album key go back to -1, and unlock_refresh goes back to 1.
        // Unless they are set again, the next InitUnlockItems clamps each pick to index 0 and
        // shows the original free card.
        GameData.LevelUnlockFree.Value = -1;
        GameData.LevelUnlockAD.Value = -1;
        GameData.LevelUnlockSpecial.Value = -1;
        GameData.LevelUnlockVIP.Value = -1;
        //下次进入时刷新图片
        PlayerPrefs.SetInt("Free_Alubum_0", -1);
        PlayerPrefs.SetInt("Free_Alubum_1", -1);
        PlayerPrefs.SetInt("AD_Alubum", -1);
        PlayerPrefs.SetInt("Spec_Alubum", -1);
        PlayerPrefs.SetInt("Vip_Alubum", -1);
        PlayerPrefs.SetInt("unlock_refresh", 1);


        // Success is announced and the popup closed before album pictures start predownloading and
        // the game is opened.
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.UnlockLevelsuccess, null);
        CtrlCloseUI();
        PreDownloadManager.StartDownloadAlbumsPicture();
        // openGameDirectly stays false unless OnShow received a non-null bool. Any other
        // non-null payload throws at the cast.
        if (openGameDirectly)
        {
            // gameType is reset to 0 on the direct path only; the other branch leaves it
            // unchanged.
            GameHelper.gameType = 0;
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.OpenGame, false);
        }
        else
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.OpenGameUI_Open, true);
        }
    }

    /// <summary>
    /// This pairs with UnregisterListeners, which removes the same BuyVip handler.
    /// </summary>
    protected override void RegisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.BuyVip, RefreshUnlockItems);
    }
}
