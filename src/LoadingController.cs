/*
 * Shows the loading view when the UI_DisplayLoadingUI app event fires. On UI_HideLoadingUI it asks
 * the view to finish its progress bar instead of closing it directly, and the view then closes
 * itself through CloseUI once its final tween completes. OpenUI ignores the event while a view is
 * already held.
 */
using System;
using GartaZa;
using UnityEngine.UI;

#pragma warning disable

#region Progress

public class LoadingController : UIControllerBase
{
    LoadingView3 uiModel;
    LiveUnlockModel model;
    private uint LoadingUI_Open;
    private uint LoadingUI_Close;
    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    public override void OpenUI(System.Object args = null)
    {
        if (uiModel == null)
        {
            uiModel = new LoadingView3(this);
            uiModel.Open(args);
        }
    }

    public override void CloseUI(System.Object args = null)
    {
        if (uiModel != null && uiModel.isClose == false)
        {
            uiModel.Close();
        }
        uiModel = null;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return LoadingUI_Open;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return LoadingUI_Close;
    }

    protected override void RegisterEvents()
    {
        // OpenUI is the handler itself, so the event's object payload becomes the view's open
        // arguments.
        EventDispatcher<AppEventGroup, uint, object>.Instance.AddListener(GameEventIds.UI_DisplayLoadingUI, OpenUI);
        EventDispatcher<AppEventGroup, uint, object>.Instance.AddListener(GameEventIds.UI_HideLoadingUI, HideLoading);
    }

    protected override void UnregisterEvents()
    {
        EventDispatcher<AppEventGroup, uint, object>.Instance.RemoveListener(GameEventIds.UI_DisplayLoadingUI, OpenUI);
        EventDispatcher<AppEventGroup, uint, object>.Instance.RemoveListener(GameEventIds.UI_HideLoadingUI, HideLoading);
    }

    /// <summary>
    /// Does nothing when no view is open; otherwise CheckAgree runs the bar to 100 and then closes
    /// the view.
    /// </summary>
    private void HideLoading(System.Object args)
    {
        if (uiModel == null) return;
        uiModel.CheckAgree();
    }
}

#endregion
