/*
 * Opens and closes one LiveDetailPanel in response to two message ids registered with
 * MessageCenter. OpenUI builds and opens a panel only when none is held, so repeated open messages
 * do nothing. CloseUI closes the panel if it is still open. GetOpenUIMsg and GetCloseUIMsg return
 * the same ids whatever name is passed.
 */
using System;
using GartaZa;
using UnityEngine.UI;

#pragma warning disable

#region 模板代码，不允许修改

public class LiveDetailUIController : UIControllerBase
{
    LiveDetailPanel uiModel;
    LiveSubModule subModule;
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
            uiModel = new LiveDetailPanel(this);
            uiModel.Open(args);
        }
    }

    public override void CloseUI(System.Object args = null)
    {
        if(uiModel != null && uiModel.isClose == false)
        {
            uiModel.Close();
        }
        // Cleared even when the panel had already closed itself, so the null check in OpenUI lets
        // the next open build a fresh panel.
        uiModel = null;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return LiveDetailUI_Open;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return LiveDetailUI_Close;
    }

    protected override void RegisterEvents()
    {
        // Both handlers are removed in UnregisterEvents with the same ids; keep the two lists in
        // step.
        MessageCenter.AddListener(LiveDetailUI_Open, OpenUI);
        MessageCenter.AddListener(LiveDetailUI_Close, CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(LiveDetailUI_Open, OpenUI);
        MessageCenter.RemoveListener(LiveDetailUI_Close, CloseUI);
    }
    
    protected override void OnRefreshViewData()
    {
        
    }

    protected override void OnReleaseViewData()
    {
        
    }

    private uint LiveDetailUI_Open = UiMessageIds.LiveDetailUI_Open;
    private uint LiveDetailUI_Close = UiMessageIds.LiveDetailUI_Close;
}

#endregion
