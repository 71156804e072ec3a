/*
 * Shows a popup with a redeem code from the common config, a petty amount, an exchange-rate line,
 * and copy, contact and close buttons. StopArrowTouch is dispatched with false on show and with
 * true on hide. Contact opens a web view on the configured shop URL and closes the popup.
 */
using UnityEngine;

public class RedeemCodePanel : UIBase
{
    private RedeemCodeController _controller;
    private RedeemCodeView binding;

    public RedeemCodePanel(RedeemCodeController managedColleague) : base(managedColleague)
    {
        uiName = "RedeemCodeUI";
        _controller = managedColleague;
    }

    protected override void OnInitialize()
    {
    }
    
    /// <summary>
    /// Runs on every show, so the labels reflect the config and PettyAmount at that moment, and the
    /// click handlers are set again.
    /// </summary>
    private void showData()
    {
        binding.lab_mn2.text = GameHelper.Get101Str(0);
        binding.lab_ticket.text = GameHelper.GetPriceInt(GameData.PettyAmount.Value);
        string code = ConfigManager.GetCommonConf().X_Redeemcode;
        binding.lab_code.text = code;
        // Shows the exchange rate's Payicon followed by a space and 1.
        binding.text_rate.text = $"{GameHelper.GetExchangeRateVo().Payicon} 1"; 
        ButtonUtil.SetClick(binding.btn_copy,OnCoptTxt,false,true);
        ButtonUtil.SetClick(binding.btn_contact_us,OnContactUsBtnClick,false,true);
        ButtonUtil.SetClick(binding.btn_close1,CtrlCloseUI,false,true);
    }
    
    protected override void ConfigureUI(UIConfig _uinode)
    {
        _uinode.packageName = "tixian";
        _uinode.assetName = "com_redeem_code";
        _uinode.layerType = UILayer.Popup;
        _uinode.isNeedOpenAnim = true;
        _uinode.isNeedCloseAnim = true;
        _uinode.isNeedUIMask = true;
    }

    protected override void BindView()
    {
        binding = baseUI as RedeemCodeView;
    }

    private void OnContactUsBtnClick()
    {
        H5Data data = new H5Data
        {
            normal = false,
            url = ConfigManager.GetCommonConf().X_ShopURL
        };
        EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.open_wb, data);
        CtrlCloseUI();
    }

    protected override void OnShow(object obj)
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, false);
        showData();
    }

    private void OnCoptTxt() 
    {
        // Copies the label's current text, which showData sets to the configured code.
        GameHelper.CopyText(binding.lab_code.text);
    }
    protected override void OnHide()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch,true);
    }
}
