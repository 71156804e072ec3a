/*
 * Popup that offers the pass bonus either for watched ads or for a purchase, chosen by
 * GameHelper.IsAdModelOfPay. In ad mode it hands btn_buypass to AdRewardManager with SetTextString
 * as the refresh callback. In pay mode the price button builds a PaymentRecord for PayManager.
 * Either way, OnShow fills the gold total from config, sends a show event and loads a background.
 * An IAP_PAY_SUCCESS event for the pass bonus product closes the panel, and OnHide destroys the ad
 * state.
 */
using GartaZa;
using System;
using System.Collections.Generic;

public class PassUnlockPanel : UIBase
{
    private PassUnlockController _controller;
    private SharedUiModel _model;
    private PayView _view;
    public WatchAdButton btn_WatchAd;

    public PassUnlockPanel(PassUnlockController controller) : base(controller)
    {
        uiName = "PassunlockUI";
        _controller = controller;
    }

    #region 生命周期函数

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_Pack_16";
        config.assetName = "com_passunlock";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    protected override void BindView()
    {
        _view = baseUI as PayView;
    }

    protected override void OnShow(object args)
    {
        if (GameHelper.IsAdModelOfPay())
        {
            _view.pay_type.selectedIndex = 0;
            // SetWatchAd runs before Start, and the direct SetTextString call after them fills
            // both counters at once instead of waiting for the callback.
            AdRewardManager.Instance.SetWatchAd(IAPPayManager.PRODUCT_PASS_BONUS, _view.btn_buypass as WatchAdButton, SetTextString);
            AdRewardManager.Instance.Start();
            SetTextString();
        }
        else
        {
            _view.pay_type.selectedIndex = 1;
            decimal price = (decimal)GameHelper.GetCommonModel().Passportgift2;
            _view.btn_max_pay.title = GameHelper.Get102Str(price);
            ButtonUtil.SetClick(_view.btn_max_pay, () =>
            {
                // amount is in hundredths. For example, price 4.99 becomes 499, and a midpoint
                // such as 499.5 rounds to the even 500 under decimal Math.Round.
                PaymentRecord record = new PaymentRecord
                {
                    amount = (int)Math.Round(price * 100m),
                    Sku = IAPPayManager.PRODUCT_PASS_BONUS,
                    currency = "USD"
                };
                PayManager.Instance.Buy(record);
            }, false, true);
        }
        _view.gift_switch.selectedIndex = GameHelper.IsGiftSwitch() ? 1 : 0;
        InitRewardInfo();
        TrackingService.SendEvent(GameHelper.GetEventName(), GameEvents2.ShopEvents.master_pass_show, 1);
        string bgName = GameHelper.GetBackgroundName(3);
        ImageLoader2.SetImgLoader(_view.loader.picture, bgName, null, "Background/", "Background", true, false, false);
    }

    protected override void OnHide()
    {
        // Pairs with SetWatchAd and Start in OnShow; this call runs even when the pay branch was
        // shown.
        AdRewardManager.Instance.Destroy();
        GameHelper.CallShowTurn();
    }

    protected override void RegisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.IAP_PAY_SUCCESS, OnPaySuccess);
    }

    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.IAP_PAY_SUCCESS, OnPaySuccess);
    }

    #endregion

    private void InitRewardInfo()
    {
        // The close button is bound each time the panel is shown, before the gold total is
        // computed.
        ButtonUtil.SetClick(_view.btn_close, CtrlCloseUI, false, true);
        int totalGold = 0;
        // Only entries whose Paid_rewards_type is 0 are summed. For example, types 0, 1, 0 with
        // nums 100, 5, 200 give 300.
        List<PassportRewardConfig> configs = ConfigManager.GetConfig<PassportRewardConfig>();
        for (int i = 0; i < configs.Count; i++)
        {
            if (configs[i].Paid_rewards_type == 0)
            {
                totalGold += configs[i].Paid_rewards_num;
            }
        }
        _view.text_allgold.text = GameHelper.Get101Str(totalGold);
    }

    private void OnPaySuccess(object args)
    {
        // Only the pass bonus product closes the panel; success events for other products are
        // ignored.
        if ((string)args == IAPPayManager.PRODUCT_PASS_BONUS)
        {
            CtrlCloseUI();
        }
    }

    public void SetTextString()
    {
        // tips shows how many ads the product needs, and ads shows how many have been watched so
        // far.
        int needAds = AdRewardManager.Instance.GetCeilingNeedAds(IAPPayManager.PRODUCT_PASS_BONUS);
        int watchedAds = AdRewardManager.Instance.GetLookRewardADNum();
        _view.tips.SetVar("num", needAds.ToString()).FlushVars();
        _view.ads.SetVar("num", watchedAds.ToString()).FlushVars();
    }
}
