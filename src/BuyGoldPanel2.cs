/*
 * The gold store popup: BuyGoldManager opens one BuyGoldPanel2 on the open message and closes it
 * on the close message, and the panel fills a list with one row per PaidCoinsConfig entry. Each
 * row is a free claim, an exchange for watched ads, or a real-money purchase, chosen by
 * GameHelper.IsAdModelOfPay and the row's is_paid flag. Claim times per row live in the save
 * object's _goldtime array and are compared with receive_CD to show either an active button or a
 * countdown. While shown, a once-a-second tick redraws the list and the watch-ad button, and an
 * IAP success event stamps the bought row and plays a coin-fly effect. BuyGoldHolder and
 * BuyGoldSubController only hold a static Current reference and empty lifecycle hooks.
 */
using System;
using System.Collections.Generic;
using DontConfuse;
using DG.Tweening;
using GartaZa;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class BuyGoldPanel2 : UIBase
{
    BuyGoldManager my_sc;

    /// <summary>
    /// Set in BindView with an "as" cast, so it is null if the loaded view is not a BuyGoldPanel.
    /// </summary>
    BuyGoldPanel baseView;

    List<PaidGiftConfig> moneyConfig;
    bool isPayBack;
    public BuyGoldPanel2(BuyGoldManager sc) : base(sc)
    {
        uiName = "BuygoldUI";
        my_sc = sc;
    }
    /// <summary>
    /// Loaded once by the field initializer when the panel is constructed; its row indices are also
    /// the indices into _goldtime and the shop ids parsed in his_IAPSuccess.
    /// </summary>
    List<PaidCoinsConfig> shop_payment = ConfigManager.GetConfig<PaidCoinsConfig>();
    /// <summary>
    /// A masked popup with no open or close animation.
    /// </summary>
    protected override void ConfigureUI(UIConfig config)
    {

        config.packageName = "ZM_store_17";
        config.assetName = "com_buygold";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }
    protected override void BindView()
    {
        baseView = baseUI as BuyGoldPanel;
    }
    /// <summary>
    /// Undoes what OnShow changed: restores the webview dark-through and game UI flag, drops both
    /// tick handlers, and announces the close with pack_close.
    /// </summary>
    protected override void OnHide()
    {
        WebviewManager.Instance.SetDarkThough(true);
        GameHelper.showGameUI = true;
        HallManager.Instance.OneSecondTick -= InitButton;
        HallManager.Instance.OneSecondTick -= upWatchAdsBtn;

        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.pack_close, null);
    }
    public void SetTextString()
    {
        int ads = AdRewardManager.Instance.GetLookRewardADNum();
        baseView.text_my_ads.SetVar("ads", ads.ToString()).FlushVars();
    }

    protected override void OnShow(object param)
    {
        // Moves the gold bar below a top inset, less 15 units; for example height 2400 and
        // safeArea.yMax 2320 give an inset of 80, so top_gold.y grows by 65.
        if (Screen.height - Screen.safeArea.yMax != 0)
        {
            baseView.top_gold.y += Screen.height - Screen.safeArea.yMax - 15;
        }
        WebviewManager.Instance.SetDarkThough(false);
        TrackingService.SendEvent(GameHelper.IsAdModelOfPay() ? GameEvents2.Event : GameEvents2.MaxPayEvent, GameEvents2.ShopEvents.shop_show, 1);
        moneyConfig = ConfigManager.GetConfig<PaidGiftConfig>();
        baseView.top_gold.GetChild("text_gold").text = GameHelper.Get101Str((decimal)GameHelper.GetGoldNumber());
        // Controller page 0 is the ad-exchange layout and 1 the real-money layout.
        baseView.pay_type.selectedIndex = GameHelper.IsAdModelOfPay() ? 0 : 1;
        SetupView();



        // Both refreshers run once a second while the panel is open so countdowns tick. They are
        // removed in OnHide, and any change here needs the matching removal there.
        HallManager.Instance.OneSecondTick += InitButton;
        HallManager.Instance.OneSecondTick += upWatchAdsBtn;
        HeadButton com_head = baseView.com_head as HeadButton;
        var avatar = GameData.PlayerAvatarId.Value;
        GameHelper.SetSelfAvatar(com_head.head.load_avatar, avatar);

    }

    /// <summary>
    /// Plays the gain of currency 101 flying from list row index to the gold label, then counts the
    /// label up. The count starts at Coin minus the gained amount, so with Coin 1500 and gold 500
    /// it runs from 1000 to GetGoldNumber() over one second.
    /// </summary>
    void ShowGoldFlyEffect(decimal gold, int index)
    {
        Vector2 startPosition = GameHelper.GetUICenterPosition(baseView.gold_list.GetChildAt(index), false);
        Vector2 endPosition = GameHelper.GetUICenterPosition(baseView.top_gold.GetChild("text_gold"), false);
        RewardCollection rewards = new RewardCollection();
        RewardEntry entry = new RewardEntry(101, gold, RewardSource.AdTask, 0)
        {
            startPosition = startPosition,
            endPosition = new Vector2(endPosition.x, endPosition.y)
        };
        rewards.AddReward(entry);
        rewards.displayType = RewardDisplayType.ValueChange | RewardDisplayType.RewardFly;
        rewards.AddCompleted(completed =>
        {
            // The true argument makes DOTween ignore Time.timeScale, so the 0.5 second pause still
            // runs if the game is paused.
            DOVirtual.DelayedCall(0.5f, () =>
            {
                DOVirtual.Float((float)((decimal)GameData.Coin.Value - gold), GameHelper.GetGoldNumber(), 1f, value =>
                {
                    baseView.top_gold.GetChild("text_gold").text = GameHelper.Get101Str((decimal)value);
                });
            }, true);
        });
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, rewards);
    }
    /// <summary>
    /// Called on show and again after each claim or purchase, so rebinding the close button and
    /// refreshing both the list and the watch button must stay repeatable.
    /// </summary>
    private void SetupView()
    {
        baseView.top_gold.touchable = false;
        ButtonUtil.SetClick(baseView.btn_close, () =>
        {
            // The close button does not close the panel directly; BuyGoldManager.CloseUI handles
            // this message.
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.BuygoldUI_Close, null);
        }, false, true);
        InitButton();
        upWatchAdsBtn();
        ButtonUtil.SetClick(baseView.btn_watch, WatchVideoBtn, false, true);
    }
    private void InitButton()
    {
        // Runs every second from the tick, so each row's state and countdown are rebuilt through
        // ItemRenderer for the current count.
        baseView.gold_list.itemRenderer = ItemRenderer;
        baseView.gold_list.numItems = shop_payment.Count;
        SetTextString();
    }
    /// <summary>
    /// On success the next allowed watch is now plus exchangeCD, e.g. now 1000 and exchangeCD 3600
    /// store 4600; a failed ad leaves the cooldown unchanged.
    /// </summary>
    void WatchAdsCallBack(bool succeed)
    {
        if (succeed)
        {
            int now_time = Convert.ToInt32(GameHelper.GetNowTime(false));
            SaveManager.GetSaveObject()._watch_ad_cd = now_time + GameHelper.GetCommonModel().exchangeCD;
            SaveManager.SaveDataFunc();
            InitButton();
        }
    }
    void WatchVideoBtn()
    {
        TrackingService.SendEvent(GameHelper.IsAdModelOfPay() ? GameEvents2.Event : GameEvents2.MaxPayEvent, GameEvents2.ShopEvents.gold_click_ad, 1);
        GameHelper.ShowVideoAd("BuyGold", WatchAdsCallBack);
    }
    /// <summary>
    /// While now is before the stored time the button is disabled and shows the remaining seconds,
    /// e.g. cd 4600 and now 1000 pass 3600 to TimeFormat.
    /// </summary>
    public void upWatchAdsBtn()
    {
        int cd = SaveManager.GetSaveObject()._watch_ad_cd;
        if (GameHelper.GetNowTime(false) < cd)
        {
            baseView.btn_watch.enabled = false;
            baseView.btn_watch.can_buy.selectedIndex = 1;
            baseView.btn_watch.btn_text.text = GameUtils.TimeFormat(cd - Convert.ToInt32(GameHelper.GetNowTime(false)), TimeUnit.Hour, "");
        }
        else
        {
            baseView.btn_watch.enabled = true;
            baseView.btn_watch.can_buy.selectedIndex = 0;
        }
    }
    string GetSKUByIndex(int index)
    {
        return shop_payment[index].SKU;
    }
    /// <summary>
    /// Sets one row's look and click: ready rows get buyAction, rows still on cooldown show a
    /// countdown and a no-op click.
    /// </summary>
    void ItemRenderer(int index, ListItemBase listItem)
    {
        // Free rows are granted locally: the claim time is stamped and saved, which starts the
        // row's cooldown, then the fly effect and a full refresh run.
        Action buyAction = () =>
        {
            if (!shop_payment[index].is_paid)
            {
                SaveManager.GetSaveObject()._goldtime[index] = (int)GameHelper.GetNowTime(false);
                SaveManager.SaveDataFunc();
                ShowGoldFlyEffect((decimal)shop_payment[index].Actual_coins, index);
                SetupView();
                return;
            }
            string sku = GetSKUByIndex(index);

            if (GameHelper.IsAdModelOfPay())
            {
                AdStatsInfo adsFreeConfig = new AdStatsInfo()
                {

                    ad_count = AdRewardManager.Instance.GetCeilingNeedAds(sku),
                    type = sku,
                    shopName = $"buy_gold{index}"
                };
                Debug.Log($"amount============={adsFreeConfig.ad_count}");
                AdRewardManager.Instance.Exchange(adsFreeConfig);
            }
            else
            {
                decimal payAmount = (decimal)shop_payment[index].Payment_amount2;
                PaymentRecord config = new PaymentRecord()
                {
                    amount = (int)Math.Round(payAmount * 100),
                    Sku = sku,
                    currency = "USD",
                    shopName = $"buy_gold{index}"
                };
                PayManager.Instance.Buy(config);
            }
        };
        BuyGoldItem item = (BuyGoldItem)listItem;
        var goldTime = 0;
        goldTime = SaveManager.GetSaveObject()._goldtime[index];
        item.coin_text.text = GameHelper.Get101Str((decimal)shop_payment[index].Actual_coins);
        // Rows past the seventh reuse style 6; free rows are switched to style 0 further down.
        item.index.selectedIndex = index > 6 ? 6 : index;

        bool is_paid = shop_payment[index].is_paid;

        item.btn_buy.index.selectedIndex = 0;
        item.off_text.text = shop_payment[index].Discount_rate.ToString() + "%";
        // The discount badge shows only in the real-money model and only for a positive rate.
        item.discount.visible = !GameHelper.IsAdModelOfPay() && shop_payment[index].Discount_rate > 0;
        if (shop_payment[index].Discount_rate != 0)
        {
            item.off_text.text = shop_payment[index].Discount_rate.ToString() + "%";
        }
        Debug.Log($"GameHelper.IsAdModelOfPay()====={GameHelper.IsAdModelOfPay()}");
        // A row is ready once its last claim plus receive_CD is before now, e.g. claim 1000, CD
        // 86400 and now 90000 give 87400 < 90000; an unclaimed row with 0 is ready once now passes
        // receive_CD.
        if (goldTime + shop_payment[index].receive_CD < GameHelper.GetNowTime(false))
        {
            item.btn_buy.can_buy.selectedIndex = 0;
            if (!GameHelper.IsAdModelOfPay())//正常付费情况
            {
                item.btn_buy.index.selectedIndex = 1;
                item.text_ads.visible = false;  //ad
                if (!is_paid)
                {
                    item.btn_buy.btn_text.text = "Free";
                    item.discount.visible = false;
                    item.index.selectedIndex = 0;
                }
                else
                {

                    decimal gold_price = (decimal)shop_payment[index].Payment_amount2;
                    item.btn_buy.btn_text.text = GameHelper.getPrice(gold_price);
                }
                ButtonUtil.SetClick(item.btn_buy, buyAction, false, true);
            }
            else
            {
                int ads = AdRewardManager.Instance.GetLookRewardADNum();
                // The ad price is Payment_amount truncated to an int.
                int exchangePrice = (int)shop_payment[index].Payment_amount;
                if (is_paid)
                {
                    item.text_ads.SetVar("num", exchangePrice.ToString()).FlushVars(); //需要广告数量
                }

                // With 3 watched ads and a price of 5 the row shows "5 ADs"; this branch binds no
                // click.
                if (ads >= exchangePrice)
                {
                    item.btn_buy.index.selectedIndex = 1;
                    if (!is_paid)
                    {
                        item.btn_buy.btn_text.text = Localization.GetContent("free");
                        item.index.selectedIndex = 0;
                    }
                    else
                    {
                        item.btn_buy.btn_text.text = Localization.GetContent("exchange");
                    }
                    ButtonUtil.SetClick(item.btn_buy, buyAction, false, true);
                }
                else//广告不够
                {
                    item.btn_buy.can_buy.selectedIndex = 0;
                    item.btn_buy.index.selectedIndex = 0;
                    item.btn_buy.btn_text.text = exchangePrice.ToString() + " ADs";
                }
            }


        }
        else //没到领取时间
        {
            // Countdown branch: remaining seconds are last claim plus receive_CD minus now, e.g.
            // 1000 + 86400 - 50000 = 37400.
            if (!is_paid)
            {
                item.index.selectedIndex = 0;
            }
            if (!GameHelper.IsAdModelOfPay())
            {
                item.text_ads.visible = false;  //ad
            }
            else
            {
                if (is_paid)
                {
                    int test = (int)shop_payment[index].Payment_amount;
                    item.text_ads.SetVar("num", test.ToString()).FlushVars(); //需要广告数量
                }
            }
            item.btn_buy.can_buy.selectedIndex = 1;
            item.btn_buy.index.selectedIndex = 1;
            item.btn_buy.btn_text.text = GameUtils.TimeFormat(goldTime + shop_payment[index].receive_CD - Convert.ToInt32(GameHelper.GetNowTime(false)), TimeUnit.Hour, "");
            // An empty action is bound so taps on a cooling-down row do nothing.
            ButtonUtil.SetClick(item.btn_buy, () => { }, false, true);
        }
    }
    /// <summary>
    /// The event carries a product string; ShopProductMap turns it into a shop id that is parsed as
    /// the row index, and int.Parse throws if that id is not numeric. Unknown products skip the
    /// grant but the view still refreshes.
    /// </summary>
    void his_IAPSuccess(object param)
    {
        string data = param as string;
        if (IapPurchaseService.ShopProductMap.TryGetValue(data, out string shopId))
        {
            int id = int.Parse(shopId);
            SaveManager.GetSaveObject()._goldtime[id] = (int)GameHelper.GetNowTime(false);
            SaveManager.SaveDataFunc();
            ShowGoldFlyEffect((decimal)shop_payment[id].Actual_coins, id);
            isPayBack = true;
        }
        SetupView();
    }
    /// <summary>
    /// Paired with UnregisterListeners; both must name the same handler for removal to work.
    /// </summary>
    protected override void RegisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.IAP_PAY_SUCCESS, his_IAPSuccess);
    }
    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.IAP_PAY_SUCCESS, his_IAPSuccess);
    }
}
/// <summary>
/// Keeps at most one panel and routes the store's open and close messages to it.
/// </summary>
public class BuyGoldManager : UIControllerBase
{
    private BuyGoldPanel2 panel;

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(OpenUI_MsgID, OpenUI);
        MessageCenter.AddListener(CloseUI_MsgID, CloseUI);
        // Subscribed for the manager's lifetime, not only while the panel is shown.
        HallManager.Instance.OneSecondTick += removeAdCountDown;

    }
    /// <summary>
    /// The reference is cleared even when the panel was already closed, so the next OpenUI builds a
    /// new panel.
    /// </summary>
    public override void CloseUI(object args = null)
    {
        if (panel != null && !panel.isClose)
            panel.Close();
        panel = null;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return OpenUI_MsgID;
    }


    public override void OpenUI(object args = null)
    {
        // Open messages arriving while a panel exists are ignored.
        if (panel == null)
        {
            panel = new BuyGoldPanel2(this);
            panel.Open(args);

        }
    }

    /// <summary>
    /// Ends the remove-ads state once its end time is reached, e.g. end 5000 at now 5000 gives 0
    /// &lt;= 0; a stored 0 also passes, so the flag keeps being set to false.
    /// </summary>
    public void removeAdCountDown()
    {
        if (SaveManager.GetSaveObject().remove_ad_time - Convert.ToInt32(GameHelper.GetNowTime(false)) <= 0)
        {
            SaveManager.GetSaveObject().is_get_removead = false;
            SaveManager.GetSaveObject().remove_ad_time = 0;
        }
    }
    protected override void OnReleaseViewData()
    {

    }
    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(OpenUI_MsgID, OpenUI);
        MessageCenter.RemoveListener(CloseUI_MsgID, CloseUI);
    }
    protected override void OnRefreshViewData()
    {

    }
    public override uint GetCloseUIMsg(string uiName)
    {
        return CloseUI_MsgID;
    }
    protected override void OnBindUI()
    {
    }
    /// <summary>
    /// Field initializers run before any constructor body, so these ids are set before
    /// RegisterEvents can read them.
    /// </summary>
    private uint OpenUI_MsgID = UiMessageIds.BuygoldUI_Open;
    private uint CloseUI_MsgID = UiMessageIds.BuygoldUI_Close;
    protected override void OnUnbindUI()
    {

    }
}
/// <summary>
/// Exposes the bound instance through Current, which is null before OnBindUI and after OnUnbindUI.
/// </summary>
public class BuyGoldHolder : ModuleBase
{
    public static BuyGoldHolder Current { get; private set; }


    protected override void OnBindUI()
    {
        Current = this;
    }
    protected override void OnUnbindUI()
    {
        Current = null;
    }
    protected override void RegisterEvents()
    {

    }
    protected override void UnregisterEvents()
    {

    }
    protected override void OnRefreshViewData()
    {

    }
    protected override void OnReleaseViewData()
    {

    }
    public BuyGoldHolder()
    {
    }
}
/// <summary>
/// Every model hook is empty, so loading or disposing this model has no effect.
/// </summary>
public class BuyGoldSubController : ModelBase
{
    protected override void OnLoadModel()
    {

    }
    protected override void OnUnloadModel()
    {

    }
    protected override void OnInitModel()
    {

    }
    protected override void OnDisposeModel()
    {

    }
    public BuyGoldSubController()
    {
    }
}
