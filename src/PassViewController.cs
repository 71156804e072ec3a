/*
 * Opens and closes a single PassViewPanel in response to two message IDs taken from UiMessageIds,
 * keeping at most one panel instance alive at a time. RegisterEvents subscribes OpenUI and CloseUI
 * to the message center, and UnregisterEvents removes the same handlers. GetOpenUIMsg and
 * GetCloseUIMsg report those IDs whatever UI name is passed in.
 */
using UnityEngine;
using GartaZa;
using DG.Tweening;

public class PassViewController : UIControllerBase
{
    private PassViewPanel passViewUI;
    private PassUnlockModel viewModel;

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
        // A second open message while a panel reference is held is ignored, so repeated opens
        // never stack panels.
        if (passViewUI == null)
        {
            passViewUI = new PassViewPanel(this);
            passViewUI.Open(args);
        }
    }

    /// <summary>
    /// 關閉界面
    /// </summary>
    public override void CloseUI(object args = null)
    {
        if (passViewUI != null && passViewUI.isClose == false)
        {
            passViewUI.Close();
        }
        // Cleared even when the panel was already marked closed, so the next open message builds a
        // fresh panel.
        passViewUI = null;
    }

    /// <summary>
    /// 返回界面的打開消息
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return Open_PassViewUI_Msg;
    }

    /// <summary>
    /// 返回界面的關閉消息
    /// </summary>
    public override uint GetCloseUIMsg(string uiName)
    {
        return Close_PassViewUI_Msg;
    }

    /// <summary>
    /// 註冊訊息
    /// </summary>
    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(Open_PassViewUI_Msg, OpenUI);
        MessageCenter.AddListener(Close_PassViewUI_Msg, CloseUI);
    }

    /// <summary>
    /// 註銷訊息
    /// </summary>
    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(Open_PassViewUI_Msg, OpenUI);
        MessageCenter.RemoveListener(Close_PassViewUI_Msg, CloseUI);
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {

    }


    uint Open_PassViewUI_Msg = UiMessageIds.PassViewUI_Open;
    //打開PassViewUI消息;

    uint Close_PassViewUI_Msg = UiMessageIds.PassViewUI_Close;
    //關閉PassViewUI消息;
}
