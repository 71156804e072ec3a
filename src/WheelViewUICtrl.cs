/*
 * Opens and closes WheelViewUI when the wheel open and close messages arrive on the UI message
 * bus. At most one view is held at a time: OpenUI ignores requests while a view exists, and
 * CloseUI closes any open view and drops the reference, so the next open builds a new view.
 */
using GartaZa;

public class WheelViewUICtrl : UIControllerBase
{
    private WheelView2 wheelModel;
    private readonly uint closeMsgId = UiMessageIds.WheelUI_Close;
    private readonly uint openMsgId = UiMessageIds.WheelUI_Open;
    private WheelViewUI wheelView;

    public WheelViewUICtrl()
    {
    }

    protected override void RegisterEvents()
    {
        uiMessageBus.AddListener(openMsgId, OpenUI);
        uiMessageBus.AddListener(closeMsgId, CloseUI);
    }

    protected override void OnUnbindUI()
    {
    }

    protected override void OnBindUI()
    {
    }

    public override void OpenUI(object args = null)
    {
        if (wheelView == null)
        {
            wheelView = new WheelViewUI(this);
            wheelView.Open(args);
        }
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        // Returns the same id for any uiName.
        return openMsgId;
    }

    protected override void OnReleaseViewData()
    {
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return closeMsgId;
    }

    protected override void OnRefreshViewData()
    {
    }

    public override void CloseUI(object args = null)
    {
        if (wheelView != null && !wheelView.isClose)
        {
            wheelView.Close();
        }

        // Cleared even when the view had already closed itself, so a later open message is not
        // ignored.
        wheelView = null;
    }

    protected override void UnregisterEvents()
    {
        uiMessageBus.RemoveListener(openMsgId, OpenUI);
        uiMessageBus.RemoveListener(closeMsgId, CloseUI);
    }
}
