/*
 * Drives a single PayloadingPanel through open and close messages. OpenUI creates and opens the
 * panel only when none is held and hands its argument to the panel's Open. CloseUI closes the
 * panel if it is still open and drops the reference. The panel treats a non-null show argument as
 * a boxed int delay in seconds before it closes itself. GetOpenUIMsg and GetCloseUIMsg return the
 * UiMessageIds values whatever name is passed.
 */
using UnityEngine;
using GartaZa;
using DG.Tweening;

public class PayloadingController : UIControllerBase
{
    private PayloadingPanel payloadingUI;
    private PassViewModel viewModel;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    /// <summary>
    /// 打開界面
    /// </summary>
    public override void OpenUI(object args = null)
    {
        // Opens are ignored while a panel is held, so a repeated message neither creates a second
        // panel nor schedules a second close timer.
        if (payloadingUI == null)
        {
            payloadingUI = new PayloadingPanel(this);
            payloadingUI.Open(args);
        }
    }

    /// <summary>
    /// 關閉界面
    /// </summary>
    public override void CloseUI(object args = null)
    {
        if (payloadingUI != null && payloadingUI.isClose == false)
        {
            payloadingUI.Close();
        }
        // Cleared unconditionally, so a panel already marked closed does not block the next open.
        payloadingUI = null;
    }

    /// <summary>
    /// 返回界面的打開消息
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return Open_PayloadingUI_Msg;
    }

    /// <summary>
    /// 返回界面的關閉消息
    /// </summary>
    public override uint GetCloseUIMsg(string uiName)
    {
        return Close_PayloadingUI_Msg;
    }

    /// <summary>
    /// 註冊訊息
    /// </summary>
    protected override void RegisterEvents()
    {
        // Both listeners take the same method references that UnregisterEvents removes.
        MessageCenter.AddListener(Open_PayloadingUI_Msg, OpenUI);
        MessageCenter.AddListener(Close_PayloadingUI_Msg, CloseUI);
    }

    /// <summary>
    /// 註銷訊息
    /// </summary>
    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(Open_PayloadingUI_Msg, OpenUI);
        MessageCenter.RemoveListener(Close_PayloadingUI_Msg, CloseUI);
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {

    }


    uint Open_PayloadingUI_Msg = UiMessageIds.PayloadingUI_Open;
    //打開PayloadingUI消息;

    uint Close_PayloadingUI_Msg = UiMessageIds.PayloadingUI_Close;
    //關閉PayloadingUI消息;
}
