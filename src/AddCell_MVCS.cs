/*
 * Shows the popup for buying an extra slot, either by watching ads or through an in-app purchase,
 * chosen by GameHelper.IsAdModelOfPay. BuySlotController creates one AddViewPanel per open message
 * and drops it on close. In ad mode, OnShow hands the watch button and SetTextString to
 * AdRewardManager and starts it, and OnHide destroys it. Otherwise, the pay button buys the space
 * bonus product, and a matching IAP_PAY_SUCCESS event closes the popup. On hide the panel also
 * restores the game UI flag and, if the open argument was true, calls GameHelper.CallShowTurn.
 */
using System;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using GartaZa;



public class AddViewModule : ModuleBase
{
    private AddViewView view;

    /// <summary>
    /// Set while the module is bound and null otherwise.
    /// </summary>
    public static AddViewModule Instance
    {
        get;
        private set;
    }

    protected override void OnBindUI()
    {
        Instance = this;
    }
    protected override void OnUnbindUI()
    {
        Instance = null;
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
}

public class AddViewView : ModelBase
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
}

public class AddViewPanel : UIBase
{
    private BuySlotController controller;
    private AddViewView view;
    private PayAdDialog dialog;

    public WatchAdButton btn_WatchAd;
    /// <summary>
    /// Taken from the open argument in OnShow, and OnHide calls GameHelper.CallShowTurn only when
    /// it is true. Each open builds a new panel, so the flag stays false when no argument is given.
    /// </summary>
    private bool showTurnOnClose;
    public AddViewPanel(BuySlotController controller) : base(controller)
    {
        uiName = "AddViewUI";
        this.controller = controller;
    }
    public int ad_cool_down = 120;
    protected override void BindView()
    {
        dialog = baseUI as PayAdDialog;
    }

    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.IAP_PAY_SUCCESS, HandleIAP_PAY_SUCCESS);
    }

    /// <summary>
    /// Reads the same two counts as SetTextString and writes them into the same three text fields,
    /// but under the variable keys given here.
    /// </summary>
    public void RefreshAdTexts()
    {
        int num = AdRewardManager.Instance.GetCeilingNeedAds(GartaZa.IAPPayManager.PRODUCT_SPACE_BONUS);
        int myAds = AdRewardManager.Instance.GetLookRewardADNum();
        dialog.text_watch_ad.SetVar("+PzMPd3dTWdchK3U1HG0kvM5XUObVzAXc+ObyIlFfhQ=", num.ToString()).FlushVars();
        dialog.tips.SetVar("E+4c32L46bR5KAeQcLyinkUqe8/PQG6gy7XJ+kGF3hc=", num.ToString()).FlushVars();
        dialog.tips.SetVar("BpjB5VTVL/tQqclzT6CntkH8gl/KrkXSgHsTrS7vcvQ=", myAds.ToString()).FlushVars();
    }
    protected override void RegisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.IAP_PAY_SUCCESS, HandleIAP_PAY_SUCCESS);
    }

    private void HandleIAP_PAY_SUCCESS(object args)
    {
        // The argument is cast to a string product id, and a payment for any other product leaves
        // the popup open.
        if ((string)args == GartaZa.IAPPayManager.PRODUCT_SPACE_BONUS)
        {
            CtrlCloseUI();
        }
    }
    protected override void OnInitialize()
    {
    }

    private void HandleCloseClick()
    {
        CtrlCloseUI();
    }
    private void BindCloseButton()
    {
        ButtonUtil.SetClick(dialog.btn_close, HandleCloseClick, false, true);
    }

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_AddCell_12";
        config.assetName = "com_addView";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    public void SetTextString()
    {
        // num is the number of ads needed for the space bonus and myAds the number already
        // watched; needNum and needAds both show num.
        int num = AdRewardManager.Instance.GetCeilingNeedAds(GartaZa.IAPPayManager.PRODUCT_SPACE_BONUS);
        int myAds = AdRewardManager.Instance.GetLookRewardADNum();
        dialog.text_watch_ad.SetVar("needNum", num.ToString()).FlushVars();
        dialog.tips.SetVar("needAds", num.ToString()).FlushVars();
        dialog.tips.SetVar("myAds", myAds.ToString()).FlushVars();
    }
    protected override void OnHide()
    {
        // Restores the game UI flag on every hide, whichever pay mode was shown.
        GameHelper.showGameUI = true;
        if (GameHelper.IsAdModelOfPay())
        {
            AdRewardManager.Instance.Destroy();
        }
        if (showTurnOnClose)
        {
            GameHelper.CallShowTurn();
        }
    }


    protected override void OnShow(object args)
    {
        TrackingService.SendEvent(GameHelper.GetEventName(), GameEvents2.ShopEvents.buy_one_show, 1);
        if (args != null)
        {
            // Only a non-null argument is read, and it must be a bool or the cast throws.
            showTurnOnClose = (bool)args;
        }
        if (GameHelper.IsAdModelOfPay())
        {
            // SetTextString is passed as the callback for the space bonus watch button.
            AdRewardManager.Instance.SetWatchAd(GartaZa.IAPPayManager.PRODUCT_SPACE_BONUS, dialog.btn_watch as WatchAdButton, SetTextString);
            dialog.pay_type.selectedIndex = 0;
            // The reward manager is started here and destroyed in OnHide under the same ad-mode
            // check, so each open and close pair matches.
            AdRewardManager.Instance.Start();
            SetTextString();
        }
        else
        {
            dialog.pay_type.selectedIndex = 1;
            // Held as a decimal for the cent arithmetic below and captured by the click delegate.
            decimal price = (decimal)GameHelper.GetCommonModel().addspace2;
            dialog.btn_max_pay.text = GameHelper.getPrice(price);
            ButtonUtil.SetClick(dialog.btn_max_pay, delegate ()
            {
                // amount is the price in hundredths of a US dollar, rounded to a whole number, so
                // a price of 1.99 gives 199.
                var iAPProductData = new PaymentRecord
                {
                    amount = (int)Math.Round(price * 100),
                    Sku = GartaZa.IAPPayManager.PRODUCT_SPACE_BONUS,
                    currency = "USD"
                };
                PayManager.Instance.Buy(iAPProductData);
            }, false, true);
        }
        // The close button is bound on each show in both modes.
        BindCloseButton();
    }
}


public class BuySlotController : UIControllerBase
{
    public BuySlotController() : base()
    {
    }
    private AddViewPanel panel;
    private AddViewView view;
    protected override void OnBindUI()
    {
    }
    protected override void OnUnbindUI()
    {
    }
    public override void OpenUI(object args = null)
    {
        // Repeated open messages are ignored while a panel exists.
        if (panel == null)
        {
            panel = new AddViewPanel(this);
            panel.Open(args);
        }
    }
    public override void CloseUI(object args = null)
    {
        if (panel != null && !panel.isClose)
        {
            panel.Close();
        }
        // Reset even if the panel had already closed, so the next open message builds a fresh
        // panel.
        panel = null;
    }
    public override uint GetOpenUIMsg(string uiName)
    {
        return AddcellUIOpen;
    }
    public override uint GetCloseUIMsg(string uiName)
    {
        return AddcellUIClose;
    }

    private uint AddcellUIOpen = UiMessageIds.BuyslotUI_Open;
    private uint AddcellUIClose = UiMessageIds.BuyslotUI_Close;
    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(AddcellUIOpen, OpenUI);
        MessageCenter.AddListener(AddcellUIClose, CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(AddcellUIOpen, OpenUI);
        MessageCenter.RemoveListener(AddcellUIClose, CloseUI);
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}

public class BuySlotModule : ModuleBase
{
    private BuySlotView view;

    public static BuySlotModule Instance
    {
        get;
        private set;
    }

    protected override void OnBindUI()
    {
        Instance = this;
    }
    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}

public class BuySlotView : ModelBase
{
    protected override void OnLoadModel()
    {
    }
    protected override void OnUnloadModel()
    {
    }
}
