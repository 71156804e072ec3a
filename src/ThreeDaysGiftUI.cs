/*
 * ThreeDaysGiftUI is a popup for a three-day pack that is first bought and then claimed one day at
 * a time. OnShow loads the MultiGiftConfig rows, wires the close button, starts the background
 * Spine animation, reveals the content after half a second, refreshes the view and subscribes that
 * refresh to the one-second tick. The ad flow runs OnBtnWatchAd, then the ad, then OnExchangeCD.
 * OnThreePackBuyBtn spends credits and marks the pack owned, and OnThreeGetBtn shows the day's
 * rewards and advances the claim index. All of this state lives in the save object and is re-read
 * on every refresh.
 */
using System;
using System.Collections.Generic;

using DG.Tweening;
using Spine.Unity;
using GartaZa;

/// <summary>
/// class <see cref="ThreeDaysGiftUI"/> 三日礼包
/// </summary>
public partial class ThreeDaysGiftUI : UIBase
{
    private ThreeDaysGiftModule _module;
    private ThreeDaysGiftDialog _view;
    private Action _timerAction;
    /// <summary>
    /// Rows 0 to 2 hold the rewards for days 1 to 3, and row 0 also carries the pack prices.
    /// </summary>
    private List<MultiGiftConfig> _threeGiftConfigs;

    public ThreeDaysGiftUI(ThreeDaysGiftModule module):base(module)
    {
        uiName = "ThreeDaysGiftUI";
        _module = module;
    }
    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "threeDaysGift";
        config.assetName = "com_three_days";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }
    protected override void BindView()
    {
        _view = baseUI as ThreeDaysGiftDialog;
    }
    protected override void OnShow(object data)
    {
        TrackingService.SendEvent(GameHelper.GetEventName(), GameEvents2.ShopEvents.three_days_gift_show, 1);
        // The configs must load before refreshThreePackDis, which indexes them.
        _threeGiftConfigs = ConfigManager.GetConfig<MultiGiftConfig>();

        ButtonUtil.SetClick(_view.btn_close, delegate ()
        {
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ThreeDaysGiftUIClose, null);
            CtrlCloseUI();
        }, false, true);
        _view.groups.visible = false;
        SkeletonAnimation ske_bg = SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(_view.ani_bg, FxId.fx_three_gift, ref this._timerAction);
        ske_bg.state.SetAnimation(0, "3_days", false );
        // On every completion the second animation restarts, so it follows the first once and then
        // keeps repeating.
        ske_bg.state.Complete += delegate (SpineTrackEntry entry){
            ske_bg.state.SetAnimation(0, "3_days_dj", false);
        };
        // The groups hidden above become visible only after this 0.5-second delay.
        DOVirtual.DelayedCall(0.5f, delegate () {
            this._view.groups.visible = true;
        });
        refreshThreePackDis();
        // Must be removed in OnHide, or the tick keeps refreshing a closed view.
        SingletonUnity<HallManager>.Instance.OneSecondTick += refreshThreePackDis;
    }
    protected override void OnHide()
    {
        SingletonUnity<HallManager>.Instance.OneSecondTick -= refreshThreePackDis;
        GameHelper.showGameUI = true;
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.pack_close, null);
        GameHelper.CallShowTurn();//显示转盘小游戏
    }
    protected override void RegisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.IAP_PAY_SUCCESS, OnPurchaseResult);
    }
    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.IAP_PAY_SUCCESS, OnPurchaseResult);
    }
    private void OnExchangeCD(bool success)//看广告成功
    {
        if (success)
        {
            // The cooldown is set only on a successful ad. With now at 1000 and exchangeCD at 300,
            // the cooldown ends at 1300.
            SaveManager.GetSaveObject()._watch_ad_cd = (int)GameHelper.GetNowTime(false) + GameHelper.GetCommonModel().exchangeCD;
            refreshThreePackDis();
          
        }
    }//OnExchangeCD

    void OnPurchaseResult(object data)
    {
    }//OnPurchaseResult

    /// <summary>
    /// index is the 0-based day, selecting both the config row and the day cell.
    /// </summary>
    private void RefreshButton(int index)
    {
        MultiGiftConfig threeGiftConfig = _threeGiftConfigs[index];
        DayCell item = null;
        if (index == 0) { item = _view.day1; } 
        else if (index == 1) { item = _view.day2; } 
        else if (index == 2) { item = _view.day3; }

        // Cells whose day is below got_index minus 1 get the selected mark. For example, got_index
        // 3 marks cells 0 and 1. The second mark appears only once got_index reaches 4.
        if (SaveManager.GetSaveObject().three_gift_got_index - 1 > index)
        {
            item.img_select.visible = true;
            if (SaveManager.GetSaveObject().three_gift_got_index - 1 > 2)//表示所有三天礼包都领过
            {
                item.img_select2.visible = true;
            }
        }
        // The third cell uses state 3 and hides item2 to item4, and the loop below shows again
        // those it fills. The other cells take their state from the number of props.
        if (index == 2)
        {
            item.state.selectedIndex = 3;
            for (int i = 0; i < 3; i++)
            {
                (item.GetChild("item" + (i + 2).ToString()) as RewardItem).visible = false;
            }
        }
        else
        {
            item.state.selectedIndex = threeGiftConfig.props_quantity.Length;
        }
     
        SetBtn(item.item1.loader_, RewardKind.coin);
        item.item1.lab_num.text = "x" + threeGiftConfig.coins_quantity;
        
        // Prop i fills child "item" plus i+2, so two props fill item2 and item3. Slot item1 always
        // holds coins.
        for (int i = 0; i < threeGiftConfig.props_quantity.Length; i++)
        {
            RewardItem btn = item.GetChild("item" + (i + 2).ToString()) as RewardItem;
            SetBtn(btn.loader_, (RewardKind)threeGiftConfig.props_type[i]);
            btn.visible = true;
            btn.lab_num.text = "x" + threeGiftConfig.props_quantity[i];
        }
    }//RefreshButton
    /// <summary>
    /// Each of the four kinds sets its own icon, and any other kind leaves the loader url
    /// unchanged.
    /// </summary>
    void SetBtn(ImageLoader loader, RewardKind type)
    {
        if (type == RewardKind.coin) { loader.url = "ui://threeDaysGift/3DAYS_prs_001"; }
        if (type == RewardKind.move_out) { loader.url = "ui://threeDaysGift/3DAYS_prs_003"; }
        if (type == RewardKind.refresh) { loader.url = "ui://threeDaysGift/3DAYS_prs_002"; }
        if (type == RewardKind.undo) { loader.url = "ui://threeDaysGift/3DAYS_prs_004"; }
    }//SetBtn

    private void OnThreeGetBtn()
    {
        // The reward popup must read the index before it is incremented below, or it would show
        // the next day's rewards.
        oldRewardGotIndexShow();
        // The day's claim is recorded, so the next refresh shows it claimed until tomorrow.
        SaveManager.GetSaveObject().last_got_three_gift_time = GameHelper.GetNowTime(false);
        SaveManager.GetSaveObject().three_gift_got_index++;
        SaveManager.SaveDataFunc();
        ButtonUtil.SetClick(_view.btn_get, delegate ()
        {
        }, false, true);
    }

    private void OnThreePackBuyBtn()
    {
        TrackingService.SendEvent(GameHelper.GetEventName(), GameEvents2.ShopEvents.three_days_gift_buy_success, 1);
        int adNum = AdRewardManager.Instance.GetLookRewardADNum();
        // Credits drop by row 0's Paid_price, so 5 credits at a price of 3 leave 2.
        adNum -= (int)_threeGiftConfigs[0].Paid_price;
        AdRewardManager.Instance.SetLookRewardADNum(adNum);
        // The credits bought the pack: its days can now be claimed.
        SaveManager.GetSaveObject().is_get_ThreeDaysGift = true;
        SaveManager.SaveDataFunc();
        ButtonUtil.SetClick(_view.btn_buypack, delegate ()
        {
        }, false, true);
    }

     private void OnBtnWatchAd()
    {
        GameHelper.ShowVideoAd("ThreeDaysGift",OnExchangeCD);
        TrackingService.SendEvent(GameHelper.GetEventName(), GameEvents2.ShopEvents.three_days_gift_click, 1);
    }
}
