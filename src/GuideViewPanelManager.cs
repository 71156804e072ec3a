/// <summary>
/// 新手引导界面 逻辑入口
/// </summary>
public class GuideViewPanelManager : UIControllerBase
{
    private GuideViewPanel viewUi;

    private GuideViewModel model;

    /// <summary>
    /// The same ids serve the listeners and the GetOpenUIMsg and GetCloseUIMsg answers.
    /// </summary>
    private uint openMsg = UiMessageIds.GuideViewUI_Open;

    private uint closeMsg = UiMessageIds.GuideViewUI_Close;

    protected override void OnBindUI()
    { }

    protected override void OnUnbindUI()
    { }

    public override void OpenUI(object args = null)
    {
        // Opens only when no panel is held, so a second open message while the guide is shown is
        // ignored.
        if (viewUi == null)
        {
            viewUi = new GuideViewPanel(this);
            viewUi.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (viewUi != null && viewUi.isClose == false)
        {
            viewUi.Close();
        }
        // Cleared even when the panel was already closed, letting the next open create a fresh
        // GuideViewPanel.
        viewUi = null;
    }

    /// <summary>
    /// uiName is ignored; this manager has one panel and one id pair.
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return openMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return closeMsg;
    }

    protected override void OnRefreshViewData()
    { }

    protected override void OnReleaseViewData()
    { }

    /// <summary>
    /// Each listener added here has to be removed in UnregisterEvents.
    /// </summary>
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
}
