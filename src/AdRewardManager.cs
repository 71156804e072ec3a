/*
 * Lets players spend a stored count of watched rewarded ads on products such as the first gift, ad
 * removal, pass or space bonuses and shop coin packs. Each product key is registered with a button
 * and an action through SetWatchAd, then Start subscribes RefreshBtnState to the hall's one-second
 * tick. Each tick, every button is set to claimed, cooling down or available, and available ones
 * get their click rebound through BtnClick. A click either spends ads through Exchange, which
 * dispatches IAP_PAY_SUCCESS, or plays a video ad and starts the shared watch cooldown kept in the
 * save object. Destroy unsubscribes from the tick and drops all registrations.
 */
using DG.Tweening;
using GartaZa;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AdRewardManager
{
    //激励视频广告名称
    public const string MakeupAd = "MakeupAd";
    public const string SavingPotMakeupAd = "SavingPotMakeupAd";
    public const string MakeupLVAd = "MakeupLVAd";

    //商品配置
    private int CeilingExchangeCD = global::ConfigManager.GetCommonConf().exchangeCD;
    private CommonConfig commonsConfigs = global::ConfigManager.GetCommonConf();
    /// <summary>
    /// Looked up by position: entry 0 prices the first gift and entry 1 prices ad removal in
    /// GetCeilingNeedAds.
    /// </summary>
    private List<PaidGiftConfig> LifetimeValueConfigs = global::ConfigManager.GetConfig<PaidGiftConfig>();
    private List<MultiGiftConfig> PackLimitConfigs = global::ConfigManager.GetConfig<MultiGiftConfig>();
    private List<PaidCoinsConfig> ProductConfigs = global::ConfigManager.GetConfig<PaidCoinsConfig>();

    /// <summary>
    /// Both maps use the product name as key; BuyBtns drives the per-tick refresh and BuyActions
    /// holds callbacks fired after any video ad finishes.
    /// </summary>
    Dictionary<string, WatchAdButton> BuyBtns = new Dictionary<string, WatchAdButton>();
    Dictionary<string, Action> BuyActions = new Dictionary<string, System.Action>();

    /// <summary>
    /// Built during type initialization, so the config fields above are read from ConfigManager on
    /// first access to this class.
    /// </summary>
    public static readonly AdRewardManager Instance = new AdRewardManager();

    private AdRewardManager()
    {
    }

    /// <summary>
    /// 广告按键对象和触发按键方法记录
    /// </summary>
    /// <param name="_btn"></param>
    /// <param name="action"></param>
    public void SetWatchAd(string key, WatchAdButton _btn, System.Action action)
    {
        // Registering an existing key replaces its button and action instead of throwing, so a
        // reopened view can register again.
        if (!BuyBtns.ContainsKey(key))
        {
            BuyBtns.Add(key, _btn);
        }
        else
        {
            BuyBtns[key] = _btn;
        }

        if (!BuyActions.ContainsKey(key))
        {
            BuyActions.Add(key, action);
        }
        else
        {
            BuyActions[key] = action;
        }
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    void ClearData()
    {
        // Only buttons are cleared here; Destroy clears BuyActions separately.
        BuyBtns.Clear();
    }

    public void Exchange(AdStatsInfo _data)
    {
        // Rejects calls within 5 seconds of the last one: a last exchange at 12.0 and a click at
        // 15.5 give 3.5, so the tips show and nothing is spent.
        if (Time.time - SaveManager.rm_time < 5f)
        {
            GameHelper.ShowTips("click_too_frequent", true);
            return;
        }
        SaveManager.rm_time = Time.time;

        int currADNUm = GetLookRewardADNum();
        // With 7 stored ads and a cost of 5, the count drops to 2; with 4 it is refused and the
        // count is untouched.
        if (currADNUm >= _data.ad_count)
        {
            SetLookRewardADNum(currADNUm - _data.ad_count);

            SendEventClickByName(_data.type, "success");
            // The success message is sent 0.1 seconds later on a timer that ignores time scale,
            // after the count is already lowered.
            DOVirtual.DelayedCall(0.1f, () =>
            {
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.IAP_PAY_SUCCESS, _data.type);
            }, true);
        }
        else
        {
            GameHelper.ShowTips("no_ad_count", true);
        }
    }

    #region 广告刷新
    /// <summary>
    /// 播放激励
    /// </summary>
    /// <param name="adName"></param>
    public void ShowVideoAd(string adName, System.Action _action)
    {
        // The action runs only when the ad reports true; a failed or skipped ad does nothing.
        GameHelper.ShowVideoAd(adName, (bool val) =>
         {
             if (val)
             {
                 _action?.Invoke();
             }
         });
    }

    /// <summary>
    /// 发送统计
    /// </summary>
    /// <param name="name"></param>
    /// <param name="type"></param>
    public void SendEventClickByName(string name, string type)
    {
        string click = "";
        string success = "";
        // Maps a product name to its click and receive event names; a name not matched here or in
        // ShopProductMap leaves both empty and no event is sent.
        if (name == IAPPayManager.PRODUCT_FIRST_GIFT)
        {
            click = GameEvents2.ShopEvents.lucky_gift_click;
            success = GameEvents2.ShopEvents.lucky_gift_receive;
        }
        else if (name == IAPPayManager.PRODUCT_REMOVE_ADS)
        {
            click = GameEvents2.ShopEvents.remove_ad_click;
            success = GameEvents2.ShopEvents.remove_ad_receive;
        }
        else if (name == IAPPayManager.PRODUCT_PASS_BONUS)
        {
            click = GameEvents2.ShopEvents.master_pass_click;
            success = GameEvents2.ShopEvents.master_pass_receive;
        }
        else if (name == IAPPayManager.PRODUCT_SPACE_BONUS)
        {
            click = GameEvents2.ShopEvents.buy_one_click;
            success = GameEvents2.ShopEvents.buy_one_success;
        }
        else
        {
            if (IapPurchaseService.ShopProductMap.TryGetValue(name, out string productCode))
            {
                click = GameEvents2.ShopEvents.gold_click_ + productCode;
                success = GameEvents2.ShopEvents.shop_receive_ + productCode;
            }
        }

        // Only the type strings "success" and "click" send anything.
        if (type == "success" && success != "")
            TrackingService.SendEvent(GameEvents2.Event, success, 1);
        else if (type == "click" && click != "")
            TrackingService.SendEvent(GameEvents2.Event, click, 1);
    }

    #endregion

    public int GetLookRewardADNum()
    {
        return GameData.AdWatchCount.Value;
    }

    public void SetLookRewardADNum(int nums)
    {
        GameData.AdWatchCount.Value = nums;
    }

    void MakeupLVStart()
    {
        // Removing first keeps repeated calls from stacking several tick handlers.
        RefreshBtnStateStop();
        HallManager.Instance.OneSecondTick += RefreshBtnState;
    }

    void RefreshBtnStateStop()
    {
        HallManager.Instance.OneSecondTick -= RefreshBtnState;
    }

    void RefreshBtnState()
    {
        // One cooldown timestamp is shared by all buttons, in the same units as
        // GameHelper.GetNowTime.
        int ctime = SaveManager.GetSaveObject()._watch_ad_cd;

        foreach (var key in BuyBtns)
        {
            // Only the first gift and ad removal are one-time products; others never count as
            // claimed.
            bool isPackLimit = key.Key == IAPPayManager.PRODUCT_FIRST_GIFT && SaveManager.GetSaveObject().is_get_packreward;
            bool isRemoveAds = key.Key == IAPPayManager.PRODUCT_REMOVE_ADS && SaveManager.GetSaveObject().is_get_removead;
            //已经领取过
            if (isPackLimit || isRemoveAds)
            {
                key.Value.touchable = false;
            }
            //在冷却时间内
            else if (GameHelper.GetNowTime(false) < ctime && !Satisfied(key.Key))
            {
                // Reached only while the cooldown is running and the stored count is below the
                // cost; enough ads bypass the cooldown.
                key.Value.touchable = false;
                key.Value.can_buy.selectedIndex = 1;
                // Remaining time is the stored end minus now, so an end 3600 later than now shows
                // 3600 formatted in hour units.
                key.Value.btn_text.text = GameUtils.TimeFormat(ctime - Convert.ToInt32(GameHelper.GetNowTime(false)), TimeUnit.Hour, "");
            }
            else
            {
                key.Value.touchable = true;

                key.Value.can_buy.selectedIndex = 0;
                // Runs every tick, so the click handler and buy state are rebuilt each second.
                BtnClick(key.Value, key.Key);
            }
        }
    }

    void BtnClick(WatchAdButton button, string keyName)
    {
        // Replaces whatever handler was bound before so the branches below start clean.
        ButtonUtil.SetClick(button, () => { }, false, true);

        if (Satisfied(keyName))
        {
            button.buy_state.selectedIndex = 1;
            ButtonUtil.SetClick(button, () =>
            {
                button.touchable = false;
                // The button is disabled until the next tick re-enables it, blocking double clicks
                // during the exchange.
                AdStatsInfo exData = new AdStatsInfo() { type = keyName, ad_count = GetCeilingNeedAds(keyName) };
                Exchange(exData);
            }, false, true);
        }
        else
        {
            button.buy_state.selectedIndex = 0;
            //已经领取过
            bool isPackLimit = keyName == IAPPayManager.PRODUCT_FIRST_GIFT && SaveManager.GetSaveObject().is_get_packreward;
            bool isRemoveAds = keyName == IAPPayManager.PRODUCT_REMOVE_ADS && SaveManager.GetSaveObject().is_get_removead;
            if (isPackLimit || isRemoveAds)
            {
                button.touchable = false;
                ButtonUtil.SetClick(button, () => { }, false, true);
            }
            else
            {
                ButtonUtil.SetClick(button, () =>
                {
                    SendEventClickByName(keyName, "click");
                    // Every product plays the same "buy_add_one" ad regardless of key.
                    ShowVideoAd("buy_add_one", () =>
                    {
                        // Invokes the callback of every registered key, not just this button's.
                        ClearAllInvoke();
                        button.touchable = false;
                        TimerHub.SimpleTimer.AddTimer(0.1f, () =>
                        {
                            int nowTime = Convert.ToInt32(GameHelper.GetNowTime(false));
                            // Starts the shared cooldown from now, so every unsatisfied button
                            // shows the countdown on the next tick.
                            SaveManager.GetSaveObject()._watch_ad_cd = nowTime + CeilingExchangeCD;

                            MakeupLVStart();
                        });
                    });
                }, false, true);
            }
        }
    }

    bool Satisfied(string a)
    {
        // An unrecognised name costs -1, so it counts as satisfied for any count of zero or more.
        return GetLookRewardADNum() >= GetCeilingNeedAds(a);
    }

    public int GetCeilingNeedAds(string name)
    {
        // Prices are rounded up: a price of 4.2 needs 5 ads.
        int result = -1;
        if (name == IAPPayManager.PRODUCT_SPACE_BONUS)
        {
            result = (int)Math.Ceiling((double)commonsConfigs.addspace);
        }
        else if (name == IAPPayManager.PRODUCT_PASS_BONUS)
        {
            result = (int)Math.Ceiling((double)commonsConfigs.Passportgift);
        }
        else if (name == IAPPayManager.PRODUCT_FIRST_GIFT)
        {
            result = (int)Math.Ceiling((double)LifetimeValueConfigs[0].Paid_price);
        }
        else if (name == IAPPayManager.PRODUCT_REMOVE_ADS)
        {
            result = (int)Math.Ceiling((double)LifetimeValueConfigs[1].Paid_price);
        }
        else if (name == IAPPayManager.PRODUCT_SHOP_1)
        {
            // Shop packs look up their SKU in the coin configs; a missing SKU costs 0 ads.
            result = (int)Math.Ceiling(ProductPriceByProductCode(name));
        }
        else if (name == IAPPayManager.PRODUCT_SHOP_2)
        {
            result = (int)Math.Ceiling(ProductPriceByProductCode(name));
        }
        else if (name == IAPPayManager.PRODUCT_SHOP_3)
        {
            result = (int)Math.Ceiling(ProductPriceByProductCode(name));
        }
        else if (name == IAPPayManager.PRODUCT_SHOP_4)
        {
            result = (int)Math.Ceiling(ProductPriceByProductCode(name));
        }
        else if (name == IAPPayManager.PRODUCT_SHOP_5)
        {
            result = (int)Math.Ceiling(ProductPriceByProductCode(name));
        }
        else if (name == MakeupAd || name == SavingPotMakeupAd || name == MakeupLVAd)
        {
            // These names get a cost of 9999, so Satisfied needs that many stored ads.
            result = 9999;
        }
        return result;
    }

    double ProductPriceByProductCode(string sku)
    {
        // The first config with a matching SKU wins if duplicates exist.
        PaidCoinsConfig config = ProductConfigs.FirstOrDefault(x => x.SKU == sku);
        if (config != null)
        {
            return config.Payment_amount;
        }
        return 0d;
    }

    public void Start()
    {
        // Refreshes at once so buttons are correct before the first tick fires.
        MakeupLVStart();
        RefreshBtnState();
    }

    public void Destroy()
    {
        // Unsubscribes before clearing so a late tick cannot iterate the emptied map.
        RefreshBtnStateStop();
        ClearData();
        BuyActions.Clear();
    }

    void ClearAllInvoke()
    {
        foreach (var key in BuyActions)
        {
            key.Value?.Invoke();
        }
    }
}
