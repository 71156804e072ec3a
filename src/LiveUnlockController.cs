/*
 * Drives the unlock popup, a LiveUnlockView2, from two MessageCenter ids. The open message creates
 * and opens the view only if none exists. The close message closes it when it is not already
 * closed and always forgets it, so a later open starts over. The message getters ignore their name
 * argument and return these fixed ids.
 */
using System;
using GartaZa;
using UnityEngine.UI;

#pragma warning disable

#region 模板代码，不允许修改

public class LiveUnlockController : UIControllerBase
{
    LiveUnlockView2 uiModel;
    LiveDetailModel model;
    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    public override void OpenUI(System.Object args = null)
    {
        if(uiModel == null)
        {
            uiModel = new LiveUnlockView2(this);
            uiModel.Open(args);
        }
    }

    public override void CloseUI(System.Object args = null)
    {
        if(uiModel != null && uiModel.isClose == false)
        {
            uiModel.Close();
        }
        // Reset unconditionally so a view that closed itself does not block the next OpenUI.
        uiModel = null;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return LiveUnlockUI_Open;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return LiveUnlockUI_Close;
    }

    protected override void RegisterEvents()
    {
        // These registrations are undone in UnregisterEvents with the same ids.
        MessageCenter.AddListener(LiveUnlockUI_Open, OpenUI);
        MessageCenter.AddListener(LiveUnlockUI_Close, CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(LiveUnlockUI_Open, OpenUI);
        MessageCenter.RemoveListener(LiveUnlockUI_Close, CloseUI);
    }
    
    protected override void OnRefreshViewData()
    {
        
    }

    protected override void OnReleaseViewData()
    {
        
    }

    private uint LiveUnlockUI_Open = UiMessageIds.LiveUnlockUI_Open;
    private uint LiveUnlockUI_Close = UiMessageIds.LiveUnlockUI_Close;
}

#endregion
