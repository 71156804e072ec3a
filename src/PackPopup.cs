/*
 * Shows a popup that sells two packs: a first gift of coins plus three prop counts, and an
 * ad-removal pack with coins. Both read their prices and quantities from the first two
 * PaidGiftConfig entries. OnShow loads those configs, wires the tab and watch-ad buttons, then
 * calls RefreshView, which fills the labels and chooses between direct-payment buttons and
 * watch-ad buttons by GameHelper.IsAdModelOfPay. A successful purchase arrives through the
 * IAP_PAY_SUCCESS event; OnPaySuccess grants the coins, sets and saves a claimed flag, and
 * refreshes the view. While ad removal is active, a one-second tick drives the countdown text
 * until OnHide unhooks it.
 */
using System.Collections.Generic;
using GartaZa;
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;
using Newtonsoft.Json;

public class PackPopup : UIBase
{
    /// <summary>
    /// 当前UI界面的类型
    /// </summary>
    private LuckyPackController controller;

    private LoadingModel loadingModel;

    private LuckyGiftWindow view;

    /// <summary>
    /// Placeholder until RefreshView overwrites it with coins_quantity of the first config entry.
    /// </summary>
    private int packGold = 300;

    private int backNum = 1;

    /// <summary>
    /// props_quantity is read by position: index 0 fills outNum, index 1 fills backNum and index 2
    /// fills refreshNum.
    /// </summary>
    private int outNum = 1;

    private int refreshNum = 1;

    /// <summary>
    /// Index 0 is the first-gift pack and index 1 is the ad-removal pack. The list is filled in
    /// OnShow, so RefreshView and OnPaySuccess must run after it.
    /// </summary>
    private List<PaidGiftConfig> giftConfigs;

    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="puiType"></param>
    public PackPopup(LuckyPackController puiType) : base(puiType)
    {
        this.uiName = "LuckyPackUI";
        this.controller = puiType;
    }

    #region 其他

    /// <summary>
    /// Fills the three counters: watched ads, ads needed for the first gift, and ads needed for ad
    /// removal. It is also passed to SetWatchAd as a callback, so the counters update after each
    /// watched ad.
    /// </summary>
    public void SetTextString1()
    {
        //去除广告
        int removeAdsNeed = AdRewardManager.Instance.GetCeilingNeedAds(GartaZa.IAPPayManager.PRODUCT_REMOVE_ADS);
        //第一个礼包
        int firstGiftNeed = AdRewardManager.Instance.GetCeilingNeedAds(GartaZa.IAPPayManager.PRODUCT_FIRST_GIFT);
        int watchedAds = AdRewardManager.Instance.GetLookRewardADNum();
        view.AdsText.SetVar("num", watchedAds.ToString()).FlushVars();
        view.tips1.SetVar("num", firstGiftNeed.ToString()).FlushVars();
        view.tips2.SetVar("num", removeAdsNeed.ToString()).FlushVars();
    }
    #endregion
    #region 关闭逻辑
    /// <summary>
    /// Pairs with the AdRewardManager.Start and tick subscription made in RefreshView, so nothing
    /// keeps updating this view after it closes.
    /// </summary>
    protected override void OnHide()
    {
        //关闭生成广告
        AdRewardManager.Instance.Destroy();

        GameHelper.showGameUI = true;
        // Removing a handler that was never added does nothing, so this is harmless when ad
        // removal was not active.
        HallManager.Instance.OneSecondTick -= UpdateRemoveAdCountdown;
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.pack_close, null);

        GameHelper.CallShowTurn();
    }
    #endregion

    /// <summary>
    /// 展示动态界面
    /// </summary>
    private void ShowLuckyPage()
    { 
            // Index 0 is the lucky page and index 1 is the ad page; OnShow uses the same mapping.
            view.type.selectedIndex = 0;
    }

    /// <summary>
    /// 实例化UI对象后，获取相关的组件等
    /// </summary>
    protected override void BindView()
    {
        // The as-cast yields null if baseUI is another type, and every later view access would
        // then throw.
        this.view = this.baseUI as LuckyGiftWindow;
    }

    #region 事件

    /// <summary>
    /// 跳转激励视频页面
    /// </summary>
    private void ShowAdPage()
    { 
            view.type.selectedIndex = 1;
    }

    #endregion

    #region 页面逻辑

    /// <summary>
    /// 显示页面
    /// </summary>
    private void RefreshView()
    {
        // Needs at least two config entries, and props_quantity with at least three items;
        // otherwise an index-out-of-range exception is thrown.
        packGold = this.giftConfigs[0].coins_quantity;
        backNum = this.giftConfigs[0].props_quantity[1];
        outNum = this.giftConfigs[0].props_quantity[0];
        refreshNum = this.giftConfigs[0].props_quantity[2];
        view.text_time.SetVar("time", ConfigManager.GetCommonConf().RemoveADsPackDuration.ToString()).FlushVars();
        
        // Handlers are rebound each time this runs, because RefreshView is called again after
        // purchases and when the countdown ends.
        ButtonUtil.SetClick(view.btn_close, new Action(CtrlCloseUI), false, true);
        ButtonUtil.SetClick(view.btn_luck_close, new Action(CtrlCloseUI), false, true);

        view.text_goldnum.text = "x" + GameHelper.Get101Str(packGold);
        view.text_backnum1.text = "x" + backNum.ToString();
        view.text_outnum.text = "x" + outNum.ToString();
        view.text_refreshnum.text = "x" + refreshNum.ToString();
        (this.view.btn_buypack.GetChild("title") as TextLabel).SetVar("price", giftConfigs[0].Paid_price.ToString()).FlushVars();
        view.text_goldnum2.text = "x" + GameHelper.Get101Str(this.giftConfigs[1].coins_quantity);
        (this.view.btn_buyremovead.GetChild("title") as TextLabel).SetVar("price", giftConfigs[1].Paid_price.ToString()).FlushVars();
        // Direct payment uses the btn_max_* buttons; the ad mode below uses the watch-ad buttons
        // bound in OnShow.
        if (!GameHelper.IsAdModelOfPay())
        {
            view.pay_type.selectedIndex = 1;

            decimal price_pack = (decimal)this.giftConfigs[0].Paid_price2;
            view.btn_max_pack.text = GameHelper.Get102Str(price_pack);
            // Once the first gift is claimed, the button is disabled and its purchase handler is
            // replaced by an empty one.
            if (SaveManager.GetSaveObject().is_get_packreward)
            {
                view.btn_max_pack.enabled = false;
                ButtonUtil.SetClick(view.btn_max_pack, () => { }, false, true);
            }
            else
            {
                ButtonUtil.SetClick(view.btn_max_pack, () =>
                {
                    // Amount is sent in cents: a Paid_price2 of 4.99 becomes 499.
                    PaymentRecord record = new PaymentRecord() { amount = (int)Math.Round(price_pack * 100), Sku = GartaZa.IAPPayManager.PRODUCT_FIRST_GIFT, currency = "USD" };
                    PayManager.Instance.Buy(record);
                }, false, true);
            }

            decimal price_remove = (decimal)this.giftConfigs[1].Paid_price2;
            view.btn_max_remove.text = GameHelper.Get102Str(price_remove);
            if (SaveManager.GetSaveObject().is_get_removead)
            {
                // Removing before adding keeps exactly one subscription, however many times
                // RefreshView runs.
                HallManager.Instance.OneSecondTick -= UpdateRemoveAdCountdown;
                HallManager.Instance.OneSecondTick += UpdateRemoveAdCountdown;
                view.btn_max_remove.enabled = false;
                ButtonUtil.SetClick(view.btn_max_remove, () => { }, false, true);
                // Seconds left of ad removal. More than 86400 (one day) switches to day format:
                // 90000 shows as days, while 3600 uses the hour format.
                int timeDiff1 = SaveManager.GetSaveObject().remove_ad_time - Convert.ToInt32(GameHelper.GetNowTime(false));
                if (timeDiff1 > 24 * 3600)
                {
                    view.btn_max_remove.text = GameUtils.TimeFormat(timeDiff1, TimeUnit.Day, "D");
                }
                else
                {
                    view.btn_max_remove.text = GameUtils.TimeFormat(timeDiff1, TimeUnit.Hour, "");
                }
            }
            else
            {
                view.btn_max_remove.enabled = true;
                ButtonUtil.SetClick(view.btn_max_remove, () =>
                {
                    PaymentRecord record = new PaymentRecord() { amount = (int)Math.Round(price_remove * 100), Sku = GartaZa.IAPPayManager.PRODUCT_REMOVE_ADS, currency = "USD" };
                    PayManager.Instance.Buy(record);
                }, false, true);
            }
        }
        else
        {
            view.pay_type.selectedIndex = 0;
            // Started here and stopped by AdRewardManager.Destroy in OnHide.
            AdRewardManager.Instance.Start();
            SetTextString1();
            if (SaveManager.GetSaveObject().is_get_removead)
            {
                HallManager.Instance.OneSecondTick -= UpdateRemoveAdCountdown;
                HallManager.Instance.OneSecondTick += UpdateRemoveAdCountdown;
            }
            else
            {
                // Not yet owned: show the purchase button and hide the countdown button.
                view.btn_buyremovead1.visible = false;
                view.btn_buyremovead.visible = true;
            }
        }
    }
    /// <summary>
    /// 显示去除广告时间
    /// </summary>
    private void UpdateRemoveAdCountdown()
    {
        // Recomputed every tick from the saved expiry time, so the display follows the clock
        // rather than counting down on its own.
        int remainSeconds = SaveManager.GetSaveObject().remove_ad_time - Convert.ToInt32(GameHelper.GetNowTime(false));
        Debug.Log($"cd=========={remainSeconds}");
        if (remainSeconds > 0)
        {
            view.btn_buyremovead1.visible = true;
            view.btn_buyremovead.visible = false;
            ((WatchAdButton)view.btn_buyremovead1).can_buy.selectedIndex = 1;

            if (remainSeconds > 24 * 3600)
            {
                view.btn_max_remove.text = GameUtils.TimeFormat(remainSeconds, TimeUnit.Day, "D");
                ((WatchAdButton)view.btn_buyremovead1).btn_text.text = GameUtils.TimeFormat(remainSeconds, TimeUnit.Day, "D");

            }
            else
            {
                view.btn_max_remove.text = GameUtils.TimeFormat(remainSeconds, TimeUnit.Hour, "");
                ((WatchAdButton)view.btn_buyremovead1).btn_text.text = GameUtils.TimeFormat(remainSeconds, TimeUnit.Hour, "");

            }
        }
        else
        {
            // When the time has run out, the flags are cleared in the save object so RefreshView
            // takes the not-owned branches and offers the purchase again.
            SaveManager.GetSaveObject().is_get_removead = false;
            SaveManager.GetSaveObject().remove_ad_time = 0;
            view.btn_buyremovead1.visible = false;
            view.btn_buyremovead.visible = true;
            RefreshView();
        }
    }

    /// <summary>
    /// 金币更新动效方法
    /// </summary>
    private void OnGoldTweenUpdate(float step)
    {
        // Tween callback for the ad-removal reward; it shows the interpolated coin value in the
        // gold label.
        this.view.gold.GetChild("text_gold").text = GameHelper.Get101Str((decimal)step);
    }
    #endregion
    #region 事件注册与删除
    /// <summary>
    /// 删除事件监听
    /// </summary>
    protected override void UnregisterListeners()
    {
        // Delegate equality compares method and target, so this new Action matches the one added
        // in RegisterListeners.
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.IAP_PAY_SUCCESS, new Action<object>(OnPaySuccess));
    }

    #endregion
    /// <summary>
    /// 描述当前UI的各个信息
    /// </summary>
    /// <param name="uiProperties">描述窗体各个信息存储的对象</param>
    protected override void ConfigureUI(UIConfig uiProperties)
    {
        //包名 
        uiProperties.packageName = "LG_LuckyGift";
        //asset名
        uiProperties.assetName = "com_lucky";
        //窗体额类型
        uiProperties.layerType = UILayer.Popup;
        //是否需要开启动画
        uiProperties.isNeedOpenAnim = false;
        uiProperties.isNeedCloseAnim = false;
        uiProperties.isNeedUIMask = true;
    }


    /// <summary>
    /// 监听事件
    /// </summary>
    protected override void RegisterListeners()
    {
        // Paired with UnregisterListeners; OnPaySuccess only runs while this listener is
        // registered.
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.IAP_PAY_SUCCESS, new Action<object>(OnPaySuccess));

    }

    /// <summary>
    /// Tween callback used by the first-gift reward animation.
    /// </summary>
    private void OnPackGoldTweenUpdate(float step)
    {
        this.view.gold.GetChild("text_gold").text = GameHelper.Get101Str((decimal)step);
    }


    /// <summary>
    /// 显示当前UI界面
    /// </summary>
    protected override void OnShow(object parameter)
    {


        this.view.gold.GetChild("text_gold").text =GameHelper.Get101Str((decimal)GameHelper.GetGoldNumber());
        bool needScroll = false;

        // The parameter is optional. Passing true opens the ad page and tracks gift_show; null or
        // false opens the lucky page and tracks first_pack_show. Unboxing a non-bool throws
        // InvalidCastException.
        if (parameter != null)
        {
            needScroll = (bool)parameter;
        }

        view.type.selectedIndex = needScroll ? 1 : 0;
        view.gift_switch.selectedIndex = GameHelper.IsGiftSwitch()?1:0;
        Debug.Log($"needScroll============={needScroll}= {view.type.selectedIndex}");
        TrackingService.SendEvent(GameHelper.GetEventName(), needScroll ? GameEvents2.ShopEvents.gift_show : GameEvents2.ShopEvents.first_pack_show, 1);
       // Must come before RefreshView, which indexes into this list.
       giftConfigs = ConfigManager.GetConfig<PaidGiftConfig>();

        // In ad mode each pack button is driven by watched ads, and SetTextString1 refreshes the
        // counters after every ad.
        if (GameHelper.IsAdModelOfPay())
        {
            //去除广告
            AdRewardManager.Instance.SetWatchAd(GartaZa.IAPPayManager.PRODUCT_FIRST_GIFT, this.view.btn_buypack as WatchAdButton, new Action(SetTextString1));
            AdRewardManager.Instance.SetWatchAd(GartaZa.IAPPayManager.PRODUCT_REMOVE_ADS, this.view.btn_buyremovead as WatchAdButton, new Action(SetTextString1));
        }


        ButtonUtil.SetClick(view.btn_go_ad, new Action(ShowAdPage), false, true);
        ButtonUtil.SetClick(view.btn_go_lucky, new Action(ShowLuckyPage), false, true);
        this.RefreshView();
    }

    private void OnPaySuccess(object parameter)
    {
        // The payload is expected to be the product id string; other ids fall through both
        // branches and do nothing.
        string productId = (string)parameter;
        UnityEngine.Debug.Log("pay_success type================" + productId); //去除广告
        if (productId == GartaZa.IAPPayManager.PRODUCT_REMOVE_ADS)
        {
            int gold = this.giftConfigs[1].coins_quantity;
            // The reward flies from the pack's coin label to the wallet icon.
            Vector2 center2 = GameHelper.GetUICenterPosition(this.view.text_goldnum2, false);
            Vector2 center3 = GameHelper.GetUICenterPosition(this.view.gold.GetChild("icon"), false);
            RewardCollection rewards = new RewardCollection();
            RewardEntry reward = new RewardEntry(101, (decimal)gold, RewardSource.AdTask, 0);
            reward.startPosition = center2;
            reward.endPosition = center3;
            rewards.AddReward(reward);
            rewards.displayType = RewardDisplayType.ValueChange | RewardDisplayType.RewardFly;
            // When the reward finishes, after a 0.5 s delay the gold label counts up over 1 s from
            // coins minus the reward to the current coins. For example, with 1500 coins and a
            // reward of 500, it counts 1000 to 1500.
            rewards.AddCompleted(new Action<bool>(success =>
                DOVirtual.DelayedCall(0.5f, () =>
                    DOVirtual.Float((float)(GameData.Coin.Value - gold), (float)GameHelper.GetGoldNumber(), 1f, new TweenCallback<float>(OnGoldTweenUpdate)), true)));
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, rewards);
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.AdcomingUI_Close, null);
            // The flag is set and saved before RefreshView so the refresh takes the owned branch.
            SaveManager.GetSaveObject().is_get_removead = true;
            SaveManager.SaveDataFunc();
            RefreshView();
        }
        //第一礼包
        else if (productId == GartaZa.IAPPayManager.PRODUCT_FIRST_GIFT)
        {
            Vector2 center5 = GameHelper.GetUICenterPosition(this.view.text_goldnum, false);
            Vector2 center6 = GameHelper.GetUICenterPosition(this.view.gold.GetChild("icon"), false);
            int gold = this.giftConfigs[0].coins_quantity;
            RewardCollection rewards = new RewardCollection();
            RewardEntry reward = new RewardEntry(101, (decimal)gold, RewardSource.AdTask, 0);
            reward.startPosition = center5;
            reward.endPosition = center6;
            rewards.AddReward(reward);
            rewards.displayType = RewardDisplayType.ValueChange | RewardDisplayType.RewardFly;
            rewards.AddCompleted(new Action<bool>(success =>
                DOVirtual.DelayedCall(0.5f, () =>
                    DOVirtual.Float((float)(GameData.Coin.Value - gold), (float)GameHelper.GetGoldNumber(), 1f, new TweenCallback<float>(OnPackGoldTweenUpdate)), true)));
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, rewards);
            // Saved before RefreshView so the max-pack button is disabled on this refresh and on
            // later shows.
            SaveManager.GetSaveObject().is_get_packreward = true;
            SaveManager.SaveDataFunc();
            RefreshView();
        }
    }
}
