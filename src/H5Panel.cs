/*
 * Shows a web page popup described by an H5Data argument. OnShow displays either the SDK web view
 * fitted to fly_area (when normal) or the free web view loading vo.url, hides the broadcast, sets
 * StopArrowTouch to false and reports the display as "sdk" or "web". OnHide undoes each of these
 * and makes the hall camera visible. Page button names reach ClickBtn, which reports every click
 * and routes only "flyBtn" and "rewardBtn".
 */
using UnityEngine;

/// <summary>
/// <see cref="H5PanelManager"/> 的主要操作逻辑 面板绑定UI脚本
/// </summary>
public class H5Panel : UIBase
{
    private H5PanelManager owner;

    private H5ViewModel model;

    FlyWebView vb;
    H5Data vo;

    public H5Panel(H5PanelManager owner) : base(owner)
    {
        uiName = "H5UI";
        this.owner = owner;
    }

    protected override void OnHide()
    {
        // These run even when OnShow returned early for missing data, since they come before the
        // null check.
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, true);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.showBroadCast, null);
        GartaZa.SingletonUnity<GartaZa.HallManager>.Instance.SetCameraVisible(true);
        if (vo == null)
        {
            return;
        }
        // Closes through the same path that OnShow used to show the page.
        if (vo.normal)
        {
            LhorionSdkManager.GetInstance().CloseWebView();
        }
        else
        {
            FreeWebViewManager.Instance.CloseWeb();
        }
    }

    void OnGetReward()
    {
    }

    protected override void BindView()
    {
        vb = baseUI as FlyWebView;
    }

    protected override void ConfigureUI(UIConfig vo)
    {
        vo.packageName = "ZM_H5_15";
        vo.assetName = "com_webview";
        vo.layerType = UILayer.Popup;
        vo.isNeedOpenAnim = false;
        vo.isNeedCloseAnim = false;
        vo.isNeedUIMask = true;
    }

    protected override void OnShow(object data)
    {
        // Any argument that is not H5Data leaves vo null and shows nothing; OnHide then skips
        // closing a web view.
        vo = data as H5Data;
        if (vo == null)
        {
            return;
        }
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, false);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.hideBroadCast, null);
        if (vo.normal)
        {
            RectTransform rect = vb.fly_area.displayObject.cachedTransform as RectTransform;
            LhorionSdkManager.GetInstance().ShowWebView(rect);
        }
        else
        {
            // Opens after 0.2 seconds, and the true argument makes the delay ignore
            // Time.timeScale.
            DG.Tweening.DOVirtual.DelayedCall(0.2f, () =>
            {
                FreeWebViewManager.Instance.OpenWeb(vo.url);
            }, true);
        }

        ButtonUtil.SetClick(vb.btn_close, () => { EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.H5UI_Close, null); }, false, true);
        InitClickEvents();
        GameServerApi.H5RefreshTimes<object>(vo.url, vo.normal ? "sdk" : "web");
    }

    public void ClickBtn(string name)
    {
        // Every click is reported, including names that match no branch; vo?.url sends null when
        // no data was shown.
        GameServerApi.SetClickAdEvent<object>(vo?.url, name);
        if (name == "flyBtn")
        {
            OnClickFly();
            TrackingService.SendEvent(HallEvents.Event, HallEvents.HallCountEvents.collect_fly_number, 1);
        }
        else if (name == "rewardBtn")
        {
            OnGetReward();
        }
    }

    void InitClickEvents()
    {
        ButtonUtil.SetClick(vb.btn_icon, () => ClickBtn("flyBtn"), false, true);
    }

    void OnClickFly()
    {
    }

    protected override void OnInitialize()
    { }
}
