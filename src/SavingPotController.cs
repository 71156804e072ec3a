/*
 * Opens and closes SavingPotPanel in response to the two MessageCenter messages registered in
 * RegisterEvents, and keeps at most one panel alive. An open message that arrives while a panel
 * exists is ignored. A close message closes the panel only if it is still open, then clears view
 * so the next open builds a fresh panel. GetOpenUIMsg and GetCloseUIMsg return those same message
 * IDs whatever uiName is passed.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 存钱罐 Controller
/// </summary>
public class SavingPotController : UIControllerBase
{
    private SavingPotPanel view;
    private RewardMultiplierPopupView rewardPopup;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    public override void OpenUI(object args = null)
    {
        if (view == null)
        {
            view = new SavingPotPanel(this);
            view.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (view != null && !view.isClose)
        {
            view.Close();
        }
        view = null;
    }

    private uint openMsg = UiMessageIds.SaveingPotUI_Open;// 打开页面
    private uint closeMsg = UiMessageIds.SaveingPotUI_Close;// 关闭页面
    public override uint GetOpenUIMsg(string uiName)
    {
        return openMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return closeMsg;
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(openMsg, OpenUI);
        MessageCenter.AddListener(closeMsg, CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(openMsg, OpenUI);
        MessageCenter.RemoveListener(closeMsg, CloseUI);
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}
