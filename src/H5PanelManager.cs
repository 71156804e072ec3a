/// <summary>
/// 游戏中H5 UI 
/// </summary>
public class H5PanelManager : UIControllerBase
{
    private H5Panel viewUi;
    private H5ViewModel model;

    /// <summary>
    /// The open and close ids serve the listeners as well as GetOpenUIMsg and GetCloseUIMsg.
    /// </summary>
    private uint openMsg = UiMessageIds.H5UI_Open;
    private uint closeMsg = UiMessageIds.H5UI_Close;

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(openMsg, OpenUI);
        MessageCenter.RemoveListener(closeMsg, CloseUI);
        GameMessageCenter.RemoveListener(GameMessageIds.H5ViewClickBtn, OnCtrH5View);
    }

    protected override void OnRefreshViewData()
    { }

    public override void OpenUI(object args = null)
    {
        // Creates a panel only when none is held; repeated open messages while the page shows are
        // ignored.
        if (viewUi == null)
        {
            viewUi = new H5Panel(this);
            viewUi.Open(args);
        }
    }

    protected override void OnUnbindUI()
    { }

    /// <summary>
    /// Besides open and close, forwards page button clicks to the open panel; UnregisterEvents
    /// removes all three.
    /// </summary>
    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(openMsg, OpenUI);
        MessageCenter.AddListener(closeMsg, CloseUI);
        GameMessageCenter.AddListener(GameMessageIds.H5ViewClickBtn, OnCtrH5View);
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return closeMsg;
    }

    private void OnCtrH5View(object msg)
    {
        // The message is cast to string as a button name; clicks arriving while no panel is held
        // are dropped.
        viewUi?.ClickBtn((string)msg);
    }

    protected override void OnBindUI()
    { }

    public override void CloseUI(object args = null)
    {
        // Close is called only for a panel not already closed, yet the reference is always
        // released so the next open starts over.
        if (viewUi != null && viewUi.isClose == false)
        {
            viewUi.Close();
        }
        viewUi = null;
    }

    protected override void OnReleaseViewData()
    { }

    public override uint GetOpenUIMsg(string uiName)
    {
        return openMsg;
    }
}
