/*
 * Shows a popup offering three VIP subscription tiers for unlocking content. OnShow fills in the
 * unlock counts and tier prices from the common model and VipClubConfig, and wires the close and
 * tier buttons. Tapping a tier builds a PaymentRecord and passes it to PayManager. When a BuyVip
 * event arrives, the object-typed buyVip overload shows a tip and closes the popup.
 */
using Spine.Unity;
using System;
using UnityEngine;
using UnityEngine.UI;


public class SubUnlockUI:UIBase
{
    private SubUnlockUIController _controller;
    private SignInViewModel _model;
    private SubUnlockView bindUI;

    protected override void BindView()
    {
       // The cast uses as, so a base view of another type leaves bindUI null, and FindView2
       // depends on it being set.
       bindUI = this.baseUI as SubUnlockView;
    }
    public SubUnlockUI(SubUnlockUIController ui):base(ui)
    {
        uiName = "SubUnlockUI";
        _controller = ui;
    }  
    protected override void OnHide()
    {
       
    }

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "LG_Unlock";
        config.assetName = "com_SubUnlock";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }


    protected override void RegisterListeners() 
    {
        // The method group binds to the buyVip(object) overload, the one matching Action<object>,
        // so this event closes the popup with a tip rather than starting a purchase.
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.BuyVip, new Action<object>(buyVip));
    }

    void FindView2()
    {

        ButtonUtil.SetClick(bindUI.btn_close, () => { CtrlCloseUI(); }, false, true);
        var vip_list = ConfigManager.GetConfig<VipClubConfig>();
        // Both counts are read from index 1 of the common model's arrays and substituted for the
        // num placeholder.
        bindUI.text_unlockLive.SetVar("num", GameHelper.GetCommonModel().UnlockLive[1].ToString()).FlushVars();
        bindUI.text_unlockAlbum.SetVar("num", GameHelper.GetCommonModel().UnlockSecret[1].ToString()).FlushVars();
        // Prices come from the first three VipClubConfig entries, so the config needs at least
        // three rows; entry i matches button i and buyVip(i).
        bindUI.btn_vip0.text_price.text = GameHelper.getPrice((decimal)vip_list[0].DiscountPrice);
        bindUI.btn_vip1.text_price.text = GameHelper.getPrice((decimal)vip_list[1].DiscountPrice);
        bindUI.btn_vip2.text_price.text = GameHelper.getPrice((decimal)vip_list[2].DiscountPrice);
        // Button i becomes untouchable when VIP level - 1 >= i: level 0 leaves all three active,
        // level 2 disables tiers 0 and 1, and level 3 or more disables all three. Click handlers
        // are still attached afterwards.
        if (GameHelper.GetVipLevel() - 1 >= 0)
        {
            bindUI.btn_vip0.touchable = false;
        }

        ButtonUtil.SetClick(bindUI.btn_vip0, () => {
            // The literal 0 is an int, so this calls buyVip(int), not the object overload.
            buyVip(0);
        }, false, true);
        if (GameHelper.GetVipLevel() - 1 >= 1)
        {
            bindUI.btn_vip1.touchable = false;
        }

        ButtonUtil.SetClick(bindUI.btn_vip1, () => {
            buyVip(1);
        }, false, true);
        if (GameHelper.GetVipLevel() - 1 >= 2)
        {
            bindUI.btn_vip2.touchable = false;
        }

        ButtonUtil.SetClick(bindUI.btn_vip2, () => {
            buyVip(2);
        }, false, true);
    }
    /// <summary>
    /// The branches differ only in config index and SKU (week, month, year). The amount is the
    /// discount price in cents, for example 4.99 × 100 rounded to 499, with the rounding absorbing
    /// float error in the product. A vipLevel outside 0–2 does nothing.
    /// </summary>
    private void buyVip(int vipLevel)
    {
        var vip_list = ConfigManager.GetConfig<VipClubConfig>();
        if (vipLevel == 0)
        {
            string shopName = "vip_club" + 0;
            PaymentRecord d = new PaymentRecord
            {
                amount = (int)Math.Round((double)(vip_list[0].DiscountPrice * 100f)),
                Sku = GartaZa.IAPPayManager.PRODUCT_VIP_WEEK,
                currency = "USD",
                shopName = shopName
            };
            PayManager.Instance.Buy(d);
        }
        else if (vipLevel == 1)
        {
            string shopName = "vip_club" + 1;
            PaymentRecord d = new PaymentRecord
            {
                amount = (int)Math.Round((double)(vip_list[1].DiscountPrice * 100f)),
                Sku = GartaZa.IAPPayManager.PRODUCT_VIP_MONTH,
                currency = "USD",
                shopName = shopName
            };
            PayManager.Instance.Buy(d);
        }
        else if (vipLevel == 2)
        {
            string shopName = "vip_club" + 2;
            PaymentRecord d = new PaymentRecord
            {
                amount = (int)Math.Round((double)(vip_list[2].DiscountPrice * 100f)),
                Sku = GartaZa.IAPPayManager.PRODUCT_VIP_YEAR,
                currency = "USD",
                shopName = shopName
            };
            PayManager.Instance.Buy(d);
        }
    }
    /// <summary>
    /// Handles the BuyVip event and ignores its argument.
    /// </summary>
    void buyVip(object o=null)
    {
        GameHelper.ShowTips("unlock_vip", true);
        CtrlCloseUI();
    }
    protected override void UnregisterListeners() 
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.BuyVip, new Action<object>(buyVip));
    }
    protected override void OnShow(object args)
    {
        // The view is set up on each show, so prices and VIP level are read fresh.
        FindView2();
    }

    protected override void OnInitialize() 
    {
    }
}
