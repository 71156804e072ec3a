/*
 * Drives the main lobby screen. OnShow binds the view, wires each button to dispatch an open-UI or
 * game event, starts looping button effects and subscribes RefreshStatus to a one-second tick.
 * OnHide reverses that: it unsubscribes, releases effects through the fxRelease chain, disposes
 * background textures and saves active_cd per uid. Listeners added in RegisterListeners are
 * removed pair for pair in UnregisterListeners, and they route coin, name, avatar, red-dot, no-ads
 * and album-close events into the refresh methods. A page of BtnNum level buttons is laid out
 * around the player's level, and the coin display keeps a running showCoin in a shared
 * CoinDisplayData model.
 */
using GartaZa;
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using DontConfuse;
using Newtonsoft.Json;
using Spine.Unity;
using UnityEngine;
using Random = UnityEngine.Random;

public class HallPanel : UIBase
{
    /// <summary>
    /// Written to PlayerPrefs in OnHide under a key that includes the player's uid.
    /// </summary>
    public int active_cd = 10;
    private List<ImageLoader> loaders = new List<ImageLoader>();
    /// <summary>
    /// Read once when the panel object is built. Its Count sizes the saved _goldtime array in
    /// EnsureGoldTimes, and RefreshStatus walks both lists in step by index.
    /// </summary>
    private List<PaidCoinsConfig> paidCoinsConfigs = ConfigManager.GetConfig<PaidCoinsConfig>();


    private HallUI hallUI;
    private CoinDisplayData coinData;
    public HallView View;
    /// <summary>
    /// Static, so it is shared by every HallPanel and can be read without an instance. OnShow sets
    /// it false and OnHide sets it true.
    /// </summary>
    public static bool isClosed = false;
    private long uid;
    private Tweener tweener;
    private NoAdsButton noAdsButton;

    /// <summary>
    /// Size of a level-button page. It is both the number of btn_play1..btn_playN children
    /// collected in InitView and the stride used in RefreshLevelButtons.
    /// </summary>
    public int BtnNum = 10;

    /// <summary>
    /// Grows by one cleanup for each SetFx call in InitView, RefreshLevelButtons and OnShow.
    /// </summary>
    private System.Action fxRelease;

    /// <summary>
    /// Filled in InitView by child name. RefreshLevelButtons indexes it from 0 to BtnNum-1, so it
    /// must be filled before that runs.
    /// </summary>
    private List<PlayItemButton> playButtons = new List<PlayItemButton>();

    public HallPanel(HallUI owner) : base(owner)
    {
        uiName = "HallUI";
        hallUI = owner;
    }

    /// <summary>
    /// Each pair removed here matches one added in RegisterListeners. Gold_refresh and Update101
    /// both point at Chang101, so both removals are needed.
    /// </summary>
    protected override void UnregisterListeners()
    {
        SingletonUnity<HallManager>.Instance.RemoveChangeGiftSwitch(InitView);
        EventDispatcher<PrefEventGroup<int>, string, EventArg<int>>.Instance.RemoveListener("Preferences_playerAvatarId", OnAvatarChanged);
        EventDispatcher<PrefEventGroup<string>, string, EventArg<string>>.Instance.RemoveListener("Preferences_playerName", OnPlayerNameChanged);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.RefreshRedDot, RefreshRedDots);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Gold_refresh, Chang101);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.UpdateNoads, RefreshNoAdsButton);
        EventDispatcher<UIEventType, uint, object>.Instance.RemoveListener(UiMessageIds.AlubumUI_Close, RefreshBackground);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Update101, Chang101);
    }

    private void RefreshLevelButtons(int avatarId = (-1))
    {
        Debug.Log("?????????kkkkkkkkk");

        Debug.Log(GameData.PlayerAvatarId.Value);


        int level = GameHelper.GetLevel();


        // Page index. With BtnNum 10, levels 1-10 give 0, levels 11-20 give 1 and level 23 gives
        // 2.
        int i = (level - 1) / BtnNum;

        for (int m = 0; m < BtnNum; m++)
        {
            // Buttons show the page's levels in order. For level 23 the page is 21..30.
            int num = (i * BtnNum) + 1 + m;
            playButtons[m].level.text = num.ToString();
            playButtons[m].level1.text = num.ToString();
            playButtons[m].name = num.ToString();
            // Earlier levels get state 0. The current level gets state 1, the StartGame click and
            // the play effect. Later levels get state 2. For level 23, buttons 21-22 are 0, 23 is
            // 1 and 24-30 are 2.
            if (num < level)
            {
                playButtons[m].state.selectedIndex = 0;
            }
            else if (((i * BtnNum) + 1 + m) == level)
            {
                playButtons[m].state.selectedIndex = 1;
                ButtonUtil.SetClick(playButtons[m], StartGame);

                // The effect's release handle is chained into fxRelease, which OnHide invokes so
                // every effect started here is released together.
                SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(playButtons[m].anim, FxId.fx_play_button, ref fxRelease).state
                    .SetAnimation(0, "animation", true);
            }
            else
            {
                playButtons[m].state.selectedIndex = 2;
            }
        }
    }

    /// <summary>
    /// Tears down what OnShow and InitView set up. Each step here pairs with a setup step there.
    /// </summary>
    protected override void OnHide()
    {
        // Undoes the subscription made in OnShow.
        SingletonUnity<HallManager>.Instance.OneSecondTick -= RefreshStatus;
        isClosed = true;
        // The key includes the uid captured in OnShow, so each player's value is stored
        // separately.
        PlayerPrefs.SetInt($"active_cd_num_{uid}", active_cd);
        GameUtils.FadeOut(View, 0.3f, 0f);
        tweener?.Kill();
        fxRelease?.Invoke();
        // Only loaders that still exist and are not disposed have their texture disposed and
        // nulled. Clearing the list afterwards lets the next RefreshBackground record the loader
        // again.
        foreach (var loader in loaders)
        {
            if (loader != null && !loader.isDisposed)
            {
                if (loader.texture != null)
                {
                    loader.texture.Dispose();
                    loader.texture = null;
                }
            }
        }
        loaders.Clear();
    }


    protected override void OnInitialize()
    {
        // The model is shared through ModelCenter under the HallModel key. The as cast yields null
        // if that model is some other type.
        coinData = ModelCenter<ModelKey>.Instance.GetModel("HallModel") as CoinDisplayData;
        SyncShowCurrency();
    }

    /// <summary>
    /// Adds a boxed decimal delta to the displayed coin total and redraws the label. Null does
    /// nothing. A boxed value of another type, such as an int, makes the unboxing cast throw
    /// InvalidCastException. Example: showCoin 100 plus 25 shows 125.
    /// </summary>
    public void AddShowCoin(object obj = null)
    {
        if (obj != null)
        {
            decimal num = (decimal)obj;
            coinData.showCoin += num;
            Set101(coinData.showCoin);
        }
    }

    private void SetPlayerName(TextLabel label)
    {
        string CZ = GameData.PlayerName.Value;
        GameHelper.SetName(label, CZ);
    }

    protected override void RegisterListeners()
    {
        // Ties InitView to gift-switch changes, so the whole view is rebuilt when the switch
        // flips.
        SingletonUnity<HallManager>.Instance.AddChangeGiftSwitch(InitView);
        EventDispatcher<PrefEventGroup<int>, string, EventArg<int>>.Instance.AddListener("Preferences_playerAvatarId", OnAvatarChanged);
        EventDispatcher<PrefEventGroup<string>, string, EventArg<string>>.Instance.AddListener("Preferences_playerName", OnPlayerNameChanged);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.RefreshRedDot, RefreshRedDots);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Gold_refresh, Chang101);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.UpdateNoads, RefreshNoAdsButton);
        EventDispatcher<UIEventType, uint, object>.Instance.AddListener(UiMessageIds.AlubumUI_Close, RefreshBackground);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Update101, Chang101);
    }

    public void RefreshGoldLabel(object data = null)
    {
        // The data argument is ignored. The label always shows the stored balance through this
        // format string.
        var coin = GameData.Coin.Value;

        (View.btn_gold as GoldComponent).text_gold.text = string.Format("9guGEcH8+Hjc2Quvunj0g9sn0U6UZzxz39nySvdgL/I=", coin);
    }

    /// <summary>
    /// Sizes the saved per-pack claim-time array to the paid-coin config count. A null or
    /// mismatched array is replaced by a zeroed one, which drops any old times. RefreshStatus
    /// indexes it by config position, so this must run first, as it does in OnShow.
    /// </summary>
    private void EnsureGoldTimes()
    {
        var saveObject = SaveManager.GetSaveObject();
        if (saveObject._goldtime == null || saveObject._goldtime.Length != paidCoinsConfigs.Count)
        {
            saveObject._goldtime = new int[paidCoinsConfigs.Count];
        }
    }

    /// <summary>
    /// Resets the display model from the stored balances, discarding deltas added by the coin
    /// handlers.
    /// </summary>
    private void SyncShowCurrency()
    {
        coinData.showCoin = GameData.Coin.Value;
        coinData.showDollar = GameData.Ticket.Value;
    }

    private void OnTaskListClicked()
    {
        OpenTask(false);
    }

    public override void OnSwitchLanguage()
    {
        base.OnSwitchLanguage();
        // UnlockSecret index 1 is the level shown on the button. The secret button's click handler
        // compares the player's level against the same entry.
        View.btn_secret.name = "LV." + GameHelper.GetCommonModel().UnlockSecret[1].ToString();
        View.btn_play.text_lv.text = Localization.GetContentParams("level", GameHelper.GetLevel());
        View.btn_play_1.text_lv.text = Localization.GetContentParams("level", GameHelper.GetLevel());
        SetPlayerName(View.text_name);
    }

    /// <summary>
    /// A negative coin value means "use the stored balance", and InitView passes -1 for that. N0
    /// formats with group separators and no decimals under the current culture, so 1234567 shows as
    /// 1,234,567 in an English culture.
    /// </summary>
    public void Set101(decimal coin = -1m)
    {
        if (coin < decimal.Zero)
        {
            coin = GameData.Coin.Value;
        }

        (View.btn_gold as GoldComponent).text_gold.text = $"{coin:N0}";
    }

    /// <summary>
    /// Ignores its argument. It shows the stored balance, not the running showCoin total.
    /// </summary>
    public void Chang101(object data = null)
    {
        var AA = GameData.Coin.Value;

        (View.btn_gold as GoldComponent).text_gold.text = $"{AA:N0}";
    }

    /// <summary>
    /// Runs on each OnShow and again whenever the gift switch changes. It redraws labels and red
    /// dots, starts button effects, binds every click handler and lays out the level buttons.
    /// </summary>
    private void InitView()
    {
        Set101(-1);
        SetPlayerName(View.text_name);
        RefreshRedDots();
        RefreshNoAdsButton();
        // Each of these four effects adds its cleanup to fxRelease.
        var btnSecret = View.btn_secret as SecretButton;
        SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(btnSecret.anim, FxId.fx_btn_secret, ref fxRelease).state
            .SetAnimation(0, "animation", true);
        var btnVip = View.btn_vip as VipButton;
        SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(btnVip.anim, FxId.fx_btn_vip, ref fxRelease).state
            .SetAnimation(0, "animation", true);
        var btnAlbum = View.btn_album as AlbumsButton;
        SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(btnAlbum.anim, FxId.fx_btn_album, ref fxRelease).state
            .SetAnimation(0, "animation", true);
        var btnLive = View.btn_live as LiveButton;
        SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(btnLive.anim, FxId.fx_btn_live, ref fxRelease).state
            .SetAnimation(0, "animation", true);
        View.btn_play.text_lv.text = Localization.GetContentParams("level", GameHelper.GetLevel());
        ButtonUtil.SetClick(View.btn_play, StartGame);
        View.btn_play_1.text_lv.text = Localization.GetContentParams("level", GameHelper.GetLevel());
        ButtonUtil.SetClick(View.btn_play_1, StartGame);
        ButtonUtil.SetClick(View.btn_wheel, OpenWheel);
        ButtonUtil.SetClick(View.btn_sign, OpenSignIn);
        ButtonUtil.SetClick(View.btn_setting, OpenMenu);
        ButtonUtil.SetClick(View.btn_shop, OpenBuyGold);
        View.btn_vip.visible = false;
        ButtonUtil.SetClick(View.btn_vip, OpenVipClub);
        // Dark mode ends up on only when the gift switch is on, because it is turned off again
        // below when the switch is off.
        WebviewManager.Instance.SetDarkThough(true);
        // The web-view button shows only with the gift switch on. Its click dispatches open_wb
        // with normal set and an empty url.
        View.btn_wv.visible = GameHelper.IsGiftSwitch();
        ButtonUtil.SetClick(View.btn_wv, () =>
        {
            EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.open_wb, new H5Data { normal = true, url = "" });
        });
        ButtonUtil.SetClick(View.btn_egg, OpenEgg);
        ButtonUtil.SetClick(noAdsButton, OpenLuckyPack);
        ButtonUtil.SetClick(View.btn_live, () => { EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.LiveUI_Open); });
        ButtonUtil.SetClick(View.btn_chat, () => { EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.ChatChooseUI_Open); });
        View.btn_secret.name = "LV." + GameHelper.GetCommonModel().UnlockSecret[1].ToString();
        ButtonUtil.SetClick(View.btn_secret, () =>
        {
            // Below the unlock level, the albums open only if IsUnlockSecret is not negative or a
            // VIP privilege covers it. Otherwise the unlock dialog opens and the handler returns.
            // At or above the level, the albums open directly.
            if (GameHelper.GetLevel() < GameHelper.GetCommonModel().UnlockSecret[1])
            {
                Log2.Info("Hall",
                    $"{GameHelper.GetLevel()}/{GameHelper.GetCommonModel().UnlockSecret[1]}/{GameData.IsUnlockSecret.Value}");
                if (GameData.IsUnlockSecret.Value < 0f &&
                    !GameHelper.GetVipPrivilege((int)ConfigKeys.UnlockSecret))
                {
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.SecretUnlockUI_Open);
                    return;
                }

                _ = GameData.IsUnlockSecret.Value;
            }
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.SecretAlbumsUI_Open);
        });

        if (!GameHelper.IsGiftSwitch())
        {
            WebviewManager.Instance.SetDarkThough(false);
        }

        ButtonUtil.SetClick(View.btn_task, OnTaskClicked);
        ButtonUtil.SetClick(View.btn_record, OpenRecord);
        ButtonUtil.SetClick(View.btn_pass, OpenPass);
        GoldComponent obj = View.btn_gold as GoldComponent;
        obj.text_gold.text = $"{GameData.Coin.Value:N0}";
        ButtonUtil.SetClick(obj, OpenBuyGold);
        ButtonUtil.SetClick(View.btn_head, () => { EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PersonViewUI_Open); });
        var tmp = GameHelper.IsGiftSwitch();
        // State 1 is used with the gift switch on and state 0 with it off.
        View.state.selectedIndex = GameHelper.IsGiftSwitch() ? 1 : 0;
        ButtonUtil.SetClick(View.btn_three_day, () =>
        {
            UIDispatcher.Dispatch(UiMessageIds.ThreeDaysGiftUI_Open, null);
        });

        // Looks up btn_play1 through btn_play{BtnNum} by name. A child that is missing or of
        // another type is added as null by the as cast.
        for (int i = 0; i < BtnNum; i++)
        {
            PlayItemButton obj2 = View.GetChild($"btn_play{i + 1}") as PlayItemButton;
            playButtons.Add(obj2);
        }

        // Must come after the loop above, because OnAvatarChanged ends by calling
        // RefreshLevelButtons, which indexes playButtons.
        OnAvatarChanged();
        RefreshLevelButtons();
        ButtonUtil.SetClick(View.btn_task, OnTaskListClicked);
        View.btn_restore.visible = false;
        ButtonUtil.SetClick(View.btn_restore, () => { IAPPayManager.Instance.OnRestoreButtonClicked(); });

        Debug.Log(JsonConvert.SerializeObject(PrivoVel.ConfigLoader.ConfigLoader.Instance.GetConfig<GameConfigTable>()));
    }

    /// <summary>
    /// Same steps as AddShowCoin: unbox a decimal delta, add it to showCoin and redraw.
    /// </summary>
    public void OnUpdate101(object obj = null)
    {
        if (obj != null)
        {
            decimal num = (decimal)obj;
            coinData.showCoin += num;
            Set101(coinData.showCoin);
        }
    }

    private void OpenMenu()
    {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.MenuUI_Open, 0);
    }

    /// <summary>
    /// Same accumulate-and-redraw steps as AddShowCoin.
    /// </summary>
    public void OnCoinAdded(object obj = null)
    {
        if (obj != null)
        {
            decimal num = (decimal)obj;
            coinData.showCoin += num;
            Set101(coinData.showCoin);
        }
    }

    /// <summary>
    /// When called from the preference event, arg carries the new avatar id in newValue. When
    /// called directly, the stored id is read instead.
    /// </summary>
    private void OnAvatarChanged(object arg = null)
    {
        int val = GameData.PlayerAvatarId.Value;
        if (arg != null)
        {
            val = ((EventArg<int>)arg).newValue;
        }

        if ((View.btn_head as HeadButton) != null)
        {
            var btn_head = View.btn_head as HeadButton;
            var vip_level = GameHelper.GetVipLevel();
            if (vip_level > 0)
            {
                btn_head.vip_loader.visible = true;
                btn_head.vip_loader.url = $"ui://LG_Common/vip_{vip_level}";
            }
            else
            {
                btn_head.vip_loader.visible = false;
            }

            GameHelper.SetSelfAvatar(btn_head.head.load_avatar, val);
        }

        RefreshLevelButtons(val);
    }

    protected override void BindView()
    {
        View = baseUI as HallView;
    }

    /// <summary>
    /// Same accumulate-and-redraw steps as AddShowCoin.
    /// </summary>
    public void OnCoinGained(object obj = null)
    {
        if (obj != null)
        {
            decimal num = (decimal)obj;
            coinData.showCoin += num;
            Set101(coinData.showCoin);
        }
    }

    private void OpenEgg()
    {
        // The times label doubles as the cooldown flag. RefreshStatus shows it while
        // crush_egg_time is still in the future, so a visible label means the egg is cooling down.
        if (View.btn_egg.GetChild("times").visible)
        {
            GameHelper.ShowTips("Waiting_cd", true);
            return;
        }

        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.EggUI_Open);
    }

    private void RefreshPassProgress()
    {
        View.btn_pass.number_text.text = "Lv." + GameHelper.GetBattleLv().ToString();
        // At or past the last configured pass level, the bar is full. Otherwise the config row at
        // index BattleLv gives the exp needed. Example: exp 30 with an Eliminating_quantity of 120
        // gives 25.
        if (GameHelper.GetBattleLv() >= ConfigManager.GetConfig<PassportRewardConfig>().Count)
        {
            View.btn_pass.pass_pro.value = 100;
        }
        else
        {
            View.btn_pass.pass_pro.value = GameHelper.GetGameExp() /
                                         (float)ConfigManager.GetConfig<PassportRewardConfig>()[GameHelper.GetBattleLv()].Eliminating_quantity *
                                         100;
        }
    }

    /// <summary>
    /// Only updates the model's showDollar; no label is redrawn here.
    /// </summary>
    public void OnUpdate102(object obj = null)
    {
        if (obj != null)
        {
            decimal num = (decimal)obj;
            coinData.showDollar += num;
        }
    }

    /// <summary>
    /// Called once from OnShow and then every second through OneSecondTick until OnHide
    /// unsubscribes it.
    /// </summary>
    private void RefreshStatus()
    {
        
        GoldComponent gold = View.btn_gold as GoldComponent;
        gold.state.selectedIndex = 1;
        // The gold button starts in state 1 and moves to state 2 if any unpaid pack's cooldown has
        // passed. Example: a claim time of 1000 plus a receive_CD of 3600 is 4600, which is below
        // a now of 5000, so state 2. It relies on EnsureGoldTimes having sized _goldtime to match.
        for (int i = 0; i < paidCoinsConfigs.Count; i++)
        {
            if (!paidCoinsConfigs[i].is_paid && SaveManager.GetSaveObject()._goldtime[i] +
                paidCoinsConfigs[i].receive_CD < GameHelper.GetNowTime(false))
            {
                gold.state.selectedIndex = 2;
            }
        }

        var btn_head = View.btn_head as HeadButton;
        if (btn_head != null)
        {
            var vip_level = GameHelper.GetVipLevel();
            if (vip_level > 0)
            {
                btn_head.vip_loader.visible = true;
                btn_head.vip_loader.url =
                    $"ui://LG_Common/vip_{vip_level}";
            }
            else
            {
                btn_head.vip_loader.visible = false;
            }
        }

        var egg_time = SaveManager.GetSaveObject().crush_egg_time;
        // While crush_egg_time is ahead of now, the remaining seconds are passed to TimeFormat
        // with a minute unit. For example, an end time of 1150 at a now of 1000 passes 150.
        if (egg_time > GameHelper.GetNowTime(false))
        {
            View.btn_egg.GetChild("times").visible = true;
            View.btn_egg.GetChild("times").text =
                GameUtils.TimeFormat((int)(egg_time - Convert.ToInt32(GameHelper.GetNowTime(false))), TimeUnit.Minute);
        }
        else
        {
            View.btn_egg.GetChild("times").visible = false;
        }
    }

    private void OnPlayerNameChanged(EventArg<string> arg)
    {
        // Takes the new name straight from the preference event rather than reading it back from
        // GameData.
        string newValue = arg.newValue;
        GameHelper.SetName(View.text_name, newValue);
    }

    private void OpenLuckyPack()
    {
        // With neither flag set, the pack UI gets true only while img_ad is visible. With
        // packreward set, it always gets true. With only removead set, it gets no payload.
        // RefreshNoAdsButton decides which image is visible.
        if (!SaveManager.GetSaveObject().is_get_packreward &&
            !SaveManager.GetSaveObject().is_get_removead)
        {
            if (noAdsButton.img_ad.visible)
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.LuckyPackUI_Open, true);
            }
            else
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.LuckyPackUI_Open);
            }
        }
        else if (SaveManager.GetSaveObject().is_get_packreward)
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.LuckyPackUI_Open, true);
        }
        else
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.LuckyPackUI_Open);
        }
    }

    protected override void OnShow(object data)
    {
        bool noneAutoClose = false;
        // When present, data must be a boxed bool. True suppresses the random guide popup below.
        if (data != null)
        {
            noneAutoClose = (bool)data;
        }

        // Screen.height minus safeArea.yMax is the top inset in pixels. For a height of 2436 and a
        // yMax of 2392 the inset is 44, and the gold button moves by 29.
        if (Screen.height - Screen.safeArea.yMax != 0.0)
        {
            View.btn_gold.y += Screen.height - Screen.safeArea.yMax - 15f;
        }

        EnsureGoldTimes();
        GameHelper.IsShowFirstReward();
        isClosed = false;
        // Assigned before InitView, which binds this button's click and calls RefreshNoAdsButton
        // on it.
        noAdsButton = (NoAdsButton)View.btn_noads;
        var model = GameHelper.GetLoginModel();
        // The uid is stored so OnHide can save active_cd under a key per player.
        uid = model.Uid;
        // EnsureGoldTimes has already run, so RefreshStatus can index _goldtime safely.
        InitView();
        RefreshStatus();
        RefreshPassProgress();
        // Unsubscribed in OnHide; without that, the tick would keep touching a closed view.
        SingletonUnity<HallManager>.Instance.OneSecondTick += RefreshStatus;
        ButtonUtil.SetClick(View.btn_album, () => { EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.AlubumUI_Open); });
        // The live and secret buttons are shown once their feature flag is 1 and the level reaches
        // the preview level. Nothing here hides them again.
        if (GameHelper.GetCommonModel().Live == 1 && GameHelper.GetLevel() >= GameHelper.GetCommonModel().LivePreview)
        {
            View.btn_live.visible = true;
        }

        if (GameHelper.GetCommonModel().Secret == 1 && GameHelper.GetLevel() >= GameHelper.GetCommonModel().SecretPreview)
        {
            View.btn_secret.visible = true;
        }

        // Random.Range with int arguments excludes the upper bound, so this gives 0 to 99. With a
        // HomeGuideRate of 30, values 0-29 pass, which is a 30 percent chance.
        int currentIndex = UnityEngine.Random.Range(0, 100);

        if (!noneAutoClose && GameHelper.IsGiftSwitch() &&
            currentIndex < GameHelper.GetCommonModel().HomeGuideRate)
        {
            // Candidate codes are 0 for live, 1 for secret and 2 for the chat assistant. Each is
            // added only while its feature is on, its preview level is reached, its unlock value
            // is negative and no VIP privilege covers it.
            List<int> list = new List<int>();
            if (GameHelper.GetCommonModel().Live == 1 &&
                GameHelper.GetLevel() >= GameHelper.GetCommonModel().LivePreview &&
                GameHelper.GetLevel() < GameHelper.GetCommonModel().UnlockLive[1] &&
                GameData.IsUnlockLive.Value < 0f &&
                !GameHelper.GetVipPrivilege((int)ConfigKeys.UnlockLive))
            {
                list.Add(0);
            }

            if (GameHelper.GetCommonModel().Secret == 1 &&
                GameHelper.GetLevel() >= GameHelper.GetCommonModel().SecretPreview &&
                GameHelper.GetLevel() < GameHelper.GetCommonModel().UnlockSecret[1] &&
                GameData.IsUnlockSecret.Value < 0f &&
                !GameHelper.GetVipPrivilege((int)ConfigKeys.UnlockSecret))
            {
                list.Add(1);
            }

            if (GameHelper.GetCommonModel().Assitant == 1 &&
                GameHelper.GetLevel() >= GameHelper.GetCommonModel().AssitantPreview &&
                GameData.IsUnlockChat.Value < 0f &&
                !GameHelper.GetVipPrivilege((int)ConfigKeys.UnlockAssitant))
            {
                list.Add(2);
            }

            if (list.Count > 0 && GameHelper.IsGiftSwitch())
            {
                // One candidate is drawn uniformly. Code 0 opens the live unlock dialog and code 1
                // opens the album lock dialog.
                int num = UnityEngine.Random.Range(0, list.Count);
                if (list[num] == 0)
                {
                    UIDispatcher.Dispatch(UiMessageIds.LiveUnlockUI_Open, null);
                }
                else if (list[num] == 1)
                {
                    UIDispatcher.Dispatch(UiMessageIds.ScAlbumLockUI_Open, null);
                }
            }
        }

        RefreshBackground();
        // The chat button effect starts only with the gift switch on, the assistant enabled and
        // its preview level reached. Its cleanup joins fxRelease.
        if (GameHelper.IsGiftSwitch() && GameHelper.GetCommonModel().Assitant == 1 &&
            GameHelper.GetLevel() >= GameHelper.GetCommonModel().AssitantPreview)
        {
            SingletonUnity<FXManager>
                .Instance.SetFx<SkeletonAnimation>(View.btn_chat.GetChild("ani_parent") as AnimBase, FxId.fx_btnchat,
                    ref fxRelease).state.SetAnimation(0, "animation", true);
        }
    }

    /// <summary>
    /// True when fewer than seven sign records exist and the last one is not from today. With 3
    /// records and the last from yesterday, i reaches 3 and returns true. With 7 records, i never
    /// equals num, so the result is false.
    /// </summary>
    private bool HasSignReward()
    {
        for (int i = 0; i < 7; i++)
        {
            int num = GameData.SignState.Value.Count;
            bool flag = true;
            if (num > 0)
            {
                flag = GameHelper.InToday(GameData.SignState.Value[num - 1], 0);
            }

            if (i == num && !(num > 0 && flag))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Leaves the background untouched when the gift switch is off. Otherwise it loads an image
    /// chosen from level data into bg_loader.
    /// </summary>
    private void RefreshBackground(object data = null)
    {
        if (!GameHelper.IsGiftSwitch())
            return;


        // On this branch the index is level minus 2, clamped into the config: levels 1 and 2 give
        // 0, level 5 gives 3, and an index past the end takes the last entry.
        if (GameHelper.GetLevel() - 1 < GameHelper.GetCommonModel().MultiModal) // 普通关卡
        {
            var current_level = GameHelper.GetLevel() - 2; // 当前关卡id -1
            if (current_level <= 0)
            {
                current_level = 0;
            }

            if (current_level >= ConfigManager.GetLevelUnlockConfig().Count)
            {
                current_level = ConfigManager.GetLevelUnlockConfig().Count - 1;
            }

            ImageLoader2.SetImgLoader(View.bg_loader, ConfigManager.GetLevelUnlockConfig()[current_level].Name, null,
                "LevelAlbums/", "LevelAlbums", true);
        }
        else // 高级关
        {
            // Matches the entry whose level_ equals the current level minus one. Its type picks
            // which image config its config_index points into.
            var item = GameData.LevelUnlockListNew.Value.FirstOrDefault(info => info.level_ == GameHelper.GetLevel() - 1); // 关卡配置
            if (item != null)
            {
                if (item.type == 0) // 免费相册
                {
                    // An out-of-range config_index is clamped to the last entry. The clamped value
                    // is written back onto the list entry itself, and the other three types follow
                    // the same pattern.
                    if (item.config_index >= ConfigManager.GetFreeImageConfig().Count)
                    {
                        item.config_index = ConfigManager.GetFreeImageConfig().Count - 1;
                    }

                    FreeImageLibraryConfig freeConfig = ConfigManager.GetFreeImageConfig()[item.config_index];
                    ImageLoader2.SetImgLoader(View.bg_loader, freeConfig.Name, null, "LevelAlbums/",
                        "LevelAlbums", true);
                }
                else if (item.type == 1) // 看广告
                {
                    if (item.config_index >= ConfigManager.GetADImageConfig().Count)
                    {
                        item.config_index = ConfigManager.GetADImageConfig().Count - 1;
                    }

                    AdImageLibraryConfig adConfig = ConfigManager.GetADImageConfig()[item.config_index]; // 对应量的广告
                    ImageLoader2.SetImgLoader(View.bg_loader, adConfig.Name, null, "LevelAlbums/",
                        "LevelAlbums", true);
                }
                else if (item.type == 2) // 间隔关卡
                {
                    if (item.config_index >= ConfigManager.GetSpecialImageConfig().Count)
                    {
                        item.config_index = ConfigManager.GetSpecialImageConfig().Count - 1;
                    }

                    SpecialImageLibraryConfig specialConfig = ConfigManager.GetSpecialImageConfig()[item.config_index];
                    ImageLoader2.SetImgLoader(View.bg_loader, specialConfig.Name, null, "LevelAlbums/",
                        "LevelAlbums", true);
                }
                else if (item.type == 3) // VIP
                {
                    if (item.config_index >= ConfigManager.GetVIPImageConfig().Count)
                    {
                        item.config_index = ConfigManager.GetVIPImageConfig().Count - 1;
                    }

                    VipImageLibraryConfig vipConfig = ConfigManager.GetVIPImageConfig()[item.config_index];
                    ImageLoader2.SetImgLoader(View.bg_loader, vipConfig.Name, null, "LevelAlbums/",
                        "LevelAlbums", true);
                }
            }
            else
            {
                // With no matching entry, LevelUnlockConfig is indexed by level minus 1 here, not
                // minus 2 as on the branch above.
                int current_level = GameHelper.GetLevel() - 1;
                if (current_level < 0)
                {
                    current_level = 0;
                }

                if (current_level >= ConfigManager.GetLevelUnlockConfig().Count)
                {
                    current_level = ConfigManager.GetLevelUnlockConfig().Count - 1;
                }

                ImageLoader2.SetImgLoader(View.bg_loader, ConfigManager.GetLevelUnlockConfig()[current_level].Name, null,
                    "LevelAlbums/", "LevelAlbums", true);
            }
        }

        // The loader is recorded once so OnHide can dispose its texture. The Contains check keeps
        // repeated refreshes from adding it again.
        if (!loaders.Contains(View.bg_loader))
        {
            loaders.Add(View.bg_loader);
        }
    }

    private void OpenRecord()
    {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.RecordViewUI_Open);
    }

    private void OpenSignIn()
    {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.SignInUI_Open);
    }

    private void OpenVipClub()
    {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.VipClubViewUI_Open);
    }

    private void RefreshRedDots(object data = null)
    {
        // Each dot is recomputed from saved data on every call, so the RefreshRedDot event only
        // needs to trigger this method.
        View.btn_pass.red.visible = SaveManager.battlepassred();
        View.btn_task.GetChild("red").visible = (SaveManager.timetaskred() || SaveManager.passtaskred() || SaveManager.AdTaskred());
        View.btn_sign.red.visible = HasSignReward();
        View.btn_chat.GetChild("red").visible = ChatHelper.GetChatRed();
    }

    private void OpenPass()
    {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PassViewUI_Open);
    }

    private void RefreshNoAdsButton(object data = null)
    {
        // There are four cases. With neither flag, the main transition plays. With both flags, the
        // ad image shows. With packreward only, the ad image shows and the secondary transition
        // plays. With removead only, the pack image shows and the secondary transition plays.
        if (!SaveManager.GetSaveObject().is_get_removead &&
            !SaveManager.GetSaveObject().is_get_packreward)
        {
            noAdsButton.MainTransition.Play(-1, 0);
        }
        else if (SaveManager.GetSaveObject().is_get_removead && SaveManager.GetSaveObject().is_get_packreward)
        {
            noAdsButton.MainTransition.Stop();
            noAdsButton.img_pack.visible = false;
            noAdsButton.img_ad.visible = true;
        }
        else if (SaveManager.GetSaveObject().is_get_packreward)
        {
            noAdsButton.MainTransition.Stop();
            noAdsButton.SecondaryTransition.Play();
            noAdsButton.img_pack.visible = false;
            noAdsButton.img_ad.visible = true;
        }
        else if (SaveManager.GetSaveObject().is_get_removead)
        {
            noAdsButton.MainTransition.Stop();
            noAdsButton.SecondaryTransition.Play();
            noAdsButton.img_pack.visible = true;
            noAdsButton.img_ad.visible = false;
        }
    }

    private void StartGame()
    {
        // Below MultiModal, or with the gift switch off, the game opens directly as type 0.
        if (GameHelper.GetLevel() < GameHelper.GetCommonModel().MultiModal || !GameHelper.IsGiftSwitch())
        {
            GameHelper.gameType = 0;
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.OpenGame);
            return;
        }

        // Past that point, the current level must already have an entry in LevelUnlockListNew;
        // otherwise the unlock dialog opens instead of the game.
        if (!GameData.LevelUnlockListNew.Value.Any((info) => info.level_ == GameHelper.GetLevel()))
        {
            UIDispatcher.Dispatch(UiMessageIds.UnlockLevelNewUI_Open, true);
            return;
        }

        GameHelper.gameType = 0;
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.OpenGame);
    }

    protected override void ConfigureUI(UIConfig config)
    {
        // Names the package and asset loaded for this panel, on the normal layer with no open
        // animation, close animation or mask.
        config.packageName = "ZM_Lobby_03";
        config.assetName = "com_hall";
        config.layerType = UILayer.Normal;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = false;
    }

    private void OpenTask(bool flag)
    {
        // The flag is passed through unchanged as the event payload; every call shown passes
        // false.
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.NewTaskUI_Open, flag);
    }

    private void OpenBuyGold()
    {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.BuygoldUI_Open, true);
    }

    private void OpenWheel()
    {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.WheelUI_Open);
    }

    private void OnTaskClicked()
    {
        OpenTask(false);
    }


    // 金币
    public void RefreshGoldLabelDirect(object data = null)
    {
        // Ignores data and writes the stored balance through its own format string, like
        // RefreshGoldLabel does.
        var coin = GameData.Coin.Value;

        (View.btn_gold as GoldComponent).text_gold.text = string.Format("af1FtFV0AyhjoeOhzMhDYiSZD/NSLYll22MqC8g0rwI=", coin);
    }
}
