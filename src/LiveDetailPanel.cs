/*
 * A popup panel that shows one live item's unlock progress and offers four actions: finish
 * unlocking with coins, make progress with rewarded ads, unlock through a VIP subscription, or
 * save the item's video to the album. OnShow unpacks an (index, VideoPlayer) tuple, loads the
 * item's config and saved progress, wires the close and download buttons, subscribes to a
 * one-second tick and calls SetData. SetData redraws progress, price and ad labels and rebinds the
 * unlock buttons. Each unlock path writes the changed LiveData back into GameData.LiveDataDic at
 * index, saves it, dispatches LiveChange and calls SetData again. Once the item is unlocked, the
 * shared video player is moved into the popup; OnHide gives it back and drops the tick.
 */
using GartaZa;
using PrivoVel.Common.Base;
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Video;

public class LiveDetailPanel : UIBase
{
    private LiveDetailUIController m_ctrl;
    private LiveSubModule m_mdr;
    private LiveDetailWindow m_ui;
    private VideoPlayer _previewPlayer;
    /// <summary>
    /// Position of this item, used both into the live config list and as the key in
    /// GameData.LiveDataDic.
    /// </summary>
    private int index;
    /// <summary>
    /// Shared player handed in through OnShow; it is muted while the popup uses it.
    /// </summary>
    private VideoPlayer _videoPlayer;
    /// <summary>
    /// Saved unlock state for this item; progress runs from 0 to 100, and 100 means unlocked.
    /// </summary>
    private LiveData _liveData;
    /// <summary>
    /// Static config for this item: coin price, ad count, ad cooldown and video name.
    /// </summary>
    private LiveConfig _data;

    public LiveDetailPanel(LiveDetailUIController ctrl) : base(ctrl)
    {
        uiName = "LiveDetailUI";
        m_ctrl = ctrl;
    }

    protected override void OnInitialize()
    {
    }

    /// <summary>
    /// Rebuilds every label and state from _liveData and _data and rebinds the pay, ad and VIP
    /// buttons; the click handlers call it again after changing progress, so the closures pick up
    /// the new needGold.
    /// </summary>
    private void SetData()
    {
        RefreshAdState();
        // The FreeDownImage VIP privilege decides whether the free-download look or the
        // coin-download look is shown.
        bool vip = GameHelper.GetVipPrivilege(ConfigKeys.FreeDownImage.As<int>());
        var gold = m_ui.btn_download_coin;
        if (vip)
        {
            m_ui.btn_download.have_vip.selectedIndex = 1;
            m_ui.is_vip.selectedIndex = 1;
        }
        else
        {
            m_ui.is_vip.selectedIndex = 0;
            gold.down_load.selectedIndex = 1;
        }

        // Below 100 the item is still locked and state 0 shows the unlock options; can_speed is
        // only ever set to 1 here, when the config has no ads.
        if (_liveData.progress < 100)
        {
            m_ui.state.selectedIndex = 0;
            if (_data.AD == 0)
            {
                m_ui.can_speed.selectedIndex = 1;
            }

            if (_data.SubscribeUnlock == 1)
            {
                m_ui.SubscribeUnlock.selectedIndex = 1;
                // Subscribe-unlock items hide the pay and ad buttons for any VIP level above 0,
                // leaving only the VIP unlock.
                if (GameHelper.GetVipLevel() > 0)
                {
                    m_ui.btn_pay.visible = false;
                    m_ui.btn_watchad.visible = false;
                }
            }
            else
            {
                m_ui.SubscribeUnlock.selectedIndex = 0;
            }
        }
        else
        {
            m_ui.state.selectedIndex = 1;
            m_ui.SubscribeUnlock.selectedIndex = 0;
            if (_previewPlayer != null)
            {
                _previewPlayer.Play();
            }
        }

        // The mask covers the remaining share, so progress 40 gives a fill of 0.6.
        m_ui.img_mask.fillAmount = (100 - _liveData.progress) / 100f;
        m_ui.progress_live.value = _liveData.progress;
        Debug.Log(_data.GoldCoins);
        // Coin price scales with what is left and rounds up: progress 33 with GoldCoins 10 gives
        // 67 * 10 / 100 = 6.7, shown as 7.
        int needGold = (int)Mathf.Ceil((100f - _liveData.progress) * _data.GoldCoins / 100f);
        m_ui.btn_pay.text = needGold.ToString();
        // When the next ad is the last one configured, the label shows the whole remainder,
        // because the final ad jumps progress to 100; with AD 3, AD_num 2 and progress 70 it reads
        // "+30%".
        if (_data.AD == (_liveData.AD_num + 1))
        {
            m_ui.btn_watchad.text = "+" + (100 - _liveData.progress).ToString() + "%";
        }
        else
        {
            m_ui.btn_watchad.text = "+" + _liveData.Singleprogress.ToString() + "%";
        }

        ButtonUtil.SetClick(m_ui.btn_pay, () =>
                {
                    // Paying sets progress straight to 100, stores the record, saves, and signals
                    // coin, balance and live changes before redrawing.
                    if (GameData.Coin.Value >= needGold)
                    {
                        GameData.Coin.Value -= needGold;
                        _liveData.progress = 100;
                        GameData.LiveDataDic.Value[index] = _liveData;
                        Debug.Log("[解锁成功 0]  LiveData总数为：  " + GameData.LiveDataDic.Value.Count);
                        GameData.LiveDataDic.Save();
                        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);
                        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update101, null);
                        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.LiveChange, index);
                        SetData();
                        GameHelper.ShowTips("unlock_success", true);
                    }
                    else
                    {
                        GameHelper.ShowTips("no_enough_gold", true);
                        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.BuygoldUI_Open, null);
                    }
                }
                , false
                , true);

        // The ad is offered only after the cooldown in LiveADTime has passed; before that a click
        // does nothing.
        ButtonUtil.SetClick(m_ui.btn_watchad, () =>
                {
                    if (_liveData.LiveADTime < GameHelper.GetNowTime(false))
                    {
                        GameHelper.ShowVideoAd("UnlockLive", (bool isPlayed) =>
                                {
                                    if (isPlayed)
                                    {
                                        // Each watched ad raises the count; reaching the
                                        // configured AD total unlocks fully, and any earlier ad
                                        // adds Singleprogress.
                                        _liveData.AD_num++;
                                        if (_data.AD == _liveData.AD_num)
                                        {
                                            _liveData.progress = 100;
                                            GameHelper.ShowTips("unlock_success", true);
                                        }
                                        else
                                        {
                                            _liveData.progress += _liveData.Singleprogress;
                                        }

                                        GameData.LiveDataDic.Value[index] = _liveData;
                                        Debug.Log("[解锁成功 1]  LiveData总数为：  " + GameData.LiveDataDic.Value.Count);
                                        GameData.LiveDataDic.Save();
                                        // The cooldown starts now and lasts the config's CD, and
                                        // SaveDataFunc persists it.
                                        _liveData.LiveADTime = GameHelper.GetNowTime(false) + _data.CD;
                                        SaveManager.SaveDataFunc();
                                        SetData();
                                        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.LiveChange, index);
                                    }
                                }
                        );
                    }
                }
                , false
                , true);

        ButtonUtil.SetClick(m_ui.btn_vip_unlock, () =>
                {
                    // Any VIP level above 0 unlocks at once and starts playback through
                    // HandlePvPlay; otherwise the VIP club page opens with argument 2.
                    if (GameHelper.GetVipLevel() > 0)
                    {
                        _liveData.progress = 100;
                        GameData.LiveDataDic.Value[index] = _liveData;
                        Debug.Log("[解锁成功 0]  LiveData总数为：  " + GameData.LiveDataDic.Value.Count);
                        GameData.LiveDataDic.Save();
                        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.LiveChange, index);
                        HandlePvPlay();
                        SetData();
                        GameHelper.ShowTips("unlock_success", true);
                        // The tracking key uses a one-based position, so index 0 sends a key
                        // ending in "1".
                        string key = GameEvents2.ShopEvents.vip_live_unclock_ + (index + 1).ToString();
                        TrackingService.SendEvent(GameEvents2.VipLive, key, 1);
                    }
                    else
                    {
                        UIDispatcher.Dispatch(UiMessageIds.VipClubViewUI_Open, 2);
                        TrackingService.SendEvent(GameEvents2.VipLive, GameEvents2.ShopEvents.vip_live_unclock, 1);
                    }
                }
                , false
                , true);
    }

    /// <summary>
    /// Handler for BuyVip, which redraws so a new VIP status shows without reopening.
    /// </summary>
    private void RefreshInfo(object obj)
    {
        SetData();
    }

    protected override void BindView()
    {
        m_ui = baseUI as LiveDetailWindow;
    }

    /// <summary>
    /// obj must be an (int, VideoPlayer) tuple; any other value makes the cast throw.
    /// </summary>
    protected override void OnShow(object obj)
    {
        (int index, VideoPlayer player) = ((int, VideoPlayer))obj;
        this.index = index;
        this._videoPlayer = player;
        if (_videoPlayer != null)
        {
            _videoPlayer.audioOutputMode = VideoAudioOutputMode.None;
        }

        _data = ConfigManager.GetLiveConfig()[this.index];
        // Loads this item's progress record using its config and index.
        _liveData = PreDownloadManager.GetLiveDataByIndex(_data, index);

        ButtonUtil.SetClick(m_ui.btn_close, () =>
                {
                    CtrlCloseUI();
                }
                , false
                , true);


        // Unlocked items show the video; locked items show only the cover image.
        if (_liveData.progress >= 100)
        {
            HandlePvPlay();
        }
        else
        {
            HandleImageLoad();
        }

        var downLoad = m_ui.btn_download_coin;
        int downloadCoinNum = ConfigManager.GetCommonConf().CoinsDownload;
        downLoad.text = downloadCoinNum.ToString();

        // RefreshAdState is added here and removed in both UnregisterListeners and OnHide; removing a
        // handler that is already gone does nothing, so running both is harmless.
        SingletonUnity<HallManager>.Instance.OneSecondTick += RefreshAdState;
        // Shared by the download button's ad path; the video is saved only when the ad reports it
        // was played.
        Action<bool> callback = (bool isOk) =>
        {
            if (isOk)
            {
                ImageLoader2.SaveVideoToAlbum(_data.Name, null);
            }
        };
        ButtonUtil.SetClick(downLoad, () =>
                {
                    // The balance is checked through Get101 but the cost is taken from
                    // GameData.Coin.Value directly.
                    if (GameHelper.Get101() >= (decimal)downloadCoinNum)
                    {
                        GameData.Coin.Value -= downloadCoinNum;
                        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update101, null);
                        ImageLoader2.SaveVideoToAlbum(_data.Name, null);
                    }
                    else
                    {
                        GameHelper.ShowTips("no_enough_gold", true);
                        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.BuygoldUI_Open, null);
                    }
                }
                , false
                , true);
        // VIP holders with the FreeDownImage privilege save for free; others watch a rewarded ad
        // first.
        ButtonUtil.SetClick(m_ui.btn_download, () =>
                {
                    if (GameHelper.GetVipPrivilege(ConfigKeys.FreeDownImage.As<int>()))
                    {
                        ImageLoader2.SaveVideoToAlbum(_data.Name, null);
                    }
                    else
                    {
                        GameHelper.ShowVideoAd("DownloadLive", callback);
                    }
                }
                , false
                , true);
        // Runs last because it reads _data and _liveData, which are set above.
        SetData();
    }

    /// <summary>
    /// Disposes any earlier cover texture before asking for a new one, so repeated calls do not
    /// pile up textures; the callback checks isDisposed because the popup may close before the
    /// cover arrives.
    /// </summary>
    private void HandleImageLoad()
    {
        ImageLoader loader = m_ui.img_cover.GetChild("loader") as ImageLoader;
        if (loader?.texture != null)
        {
            loader.texture.Dispose();
            loader.texture = null;
        }

        SingletonMonoBehaviour<LiveVideoManager>.Instance.GetVideoCover(loader, _data.Name + "_cover", (Texture2D texture) =>
        {
            if (texture != null && loader is { isDisposed: false })
            {
                loader.texture = new ImageLoadResult(texture)
                {
                    destroyMethod = TextureDestroyMode.Destroy
                };
                loader.visible = true;
            }
            else
            {
                Debug.LogError("封面获取失败");
            }
        });
    }

    /// <summary>
    /// Moves the shared player into this popup, then checks for the downloaded file at
    /// resPath/LiveVideos/Name.mp4; while that file is missing the cover is shown instead.
    /// </summary>
    private void HandlePvPlay()
    {
        Debug.Log("HandlePvPlay: " + index);
        Transform container = m_ui.com_loader.displayObject.cachedTransform;
        ImageLoader comLoader = m_ui.com_loader.GetChild("loader") as ImageLoader;
        // The shared player is moved into this popup's container and given back by
        // VideoPlayerHandoff.Return in OnHide.
        VideoPlayerHandoff.TakeOver(_videoPlayer, container, comLoader, () => { });
        bool haveVideo = File.Exists(Path.Combine(ImageLoader2.getResPath(), "LiveVideos", _data.Name + ".mp4"));
        if (!haveVideo)
        {
            m_ui.img_cover.visible = true;
            HandleImageLoad();
        }
        else
        {
            m_ui.img_cover.visible = false;
        }
    }

    /// <summary>
    /// Handler for liveVideoLoaded, which re-runs HandlePvPlay so the cover is hidden once the file
    /// exists.
    /// </summary>
    private void RefreshPlayState(object obj)
    {
        HandlePvPlay();
    }

    protected override void RegisterListeners()
    {
        // Both listeners are removed again in UnregisterListeners.
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.BuyVip, RefreshInfo);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.liveVideoLoaded, RefreshPlayState);
    }

    protected override void UnregisterListeners()
    {
        SingletonUnity<HallManager>.Instance.OneSecondTick -= RefreshAdState;
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.BuyVip, RefreshInfo);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.liveVideoLoaded, RefreshPlayState);
    }

    protected override void OnHide()
    {
        // _previewPlayer is played in SetData once unlocked and destroyed here when it was set.
        if (_previewPlayer != null)
        {
            UnityEngine.Object.Destroy(_previewPlayer.gameObject);
        }

        SingletonUnity<HallManager>.Instance.OneSecondTick -= RefreshAdState;
        VideoPlayerHandoff.Return();
    }

    /// <summary>
    /// Shown on the popup layer with a dimming mask and no open or close animation.
    /// </summary>
    protected override void ConfigureUI(UIConfig uiProps)
    {
        uiProps.packageName = "LG_live";
        uiProps.assetName = "com_liveDetail";
        uiProps.layerType = UILayer.Popup;
        uiProps.isNeedOpenAnim = false;
        uiProps.isNeedCloseAnim = false;
        uiProps.isNeedUIMask = true;
    }

    /// <summary>
    /// Runs every second through OneSecondTick and at the start of each SetData.
    /// </summary>
    private void RefreshAdState()
    {
        // During cooldown the ad button shows the seconds left: LiveADTime 1000 at time 940 shows
        // 60 seconds, formatted with hour units.
        if (GameHelper.GetNowTime(false) < _liveData.LiveADTime)
        {
            Debug.Log("??????????????????");
            (m_ui.btn_watchad as ClaimTimerButton).state.selectedIndex = 1;
            (m_ui.btn_watchad as ClaimTimerButton).text_time.text = GameUtils.TimeFormat((int)_liveData.LiveADTime - Convert.ToInt32(GameHelper.GetNowTime(false)), TimeUnit.Hour, "");
        }
        else
        {
            (m_ui.btn_watchad as ClaimTimerButton).state.selectedIndex = 0;
            // Same label rule as in SetData: the last ad shows the full remainder, and earlier ads
            // show the per-ad step.
            if (_data.AD == (_liveData.AD_num + 1))
            {
                m_ui.btn_watchad.text = "+" + (100 - _liveData.progress).ToString() + "%";
            }
            else
            {
                m_ui.btn_watchad.text = "+" + _liveData.Singleprogress.ToString() + "%";
            }
        }
    }
}
