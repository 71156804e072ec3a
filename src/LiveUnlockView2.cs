/*
 * Popup that shows an unlock count and closes through its controller when the close button is
 * clicked. The popup goes on the Popup layer with a mask and no open or close animation. When the
 * popup is shown, ShowAllData wires the button and fills the text, using the view bound in
 * BindView.
 */
using System;
using GartaZa;
using UnityEngine.UI;

#pragma warning disable

#region 模板代码，不允许修改

public class LiveUnlockView2 : UIBase
{
    LiveUnlockController ctrl;
    LiveDetailModel model;
    LiveUnlockView view;

    public LiveUnlockView2(LiveUnlockController _ctrl) : base(_ctrl)
    {
        uiName = "LiveUnlockUI";
        ctrl = _ctrl;
    }

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "LG_Unlock";
        config.assetName = "com_LiveUnlock";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    void Click_close()
    {
        CtrlCloseUI();
    }

    void ShowAllData()
    {
        ButtonUtil.SetClick(view.btn_close, Click_close, false, true);
        // The number put into the text's "num" variable comes from UnlockLive[1]; FlushVars
        // applies the variable to the shown text.
        view.text_unlock.SetVar("num", GameHelper.GetCommonModel().UnlockLive[1].ToString()).FlushVars();
    }

    protected override void BindView()
    {
        // View is bound here and used in ShowAllData, so BindView must run before OnShow.
        view = baseUI as LiveUnlockView;
    }

    protected override void OnShow(System.Object args)
    {
        ShowAllData();
    }

    protected override void RegisterListeners()
    {
        
    }

    protected override void UnregisterListeners()
    {
        
    }

    protected override void OnInitialize()
    {
    }

    protected override void OnHide()
    {
    }
}

#endregion
