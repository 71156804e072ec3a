/// <summary>
/// 通用 金币奖励弹窗
/// </summary>
public class GoldRewardPanelManager : UIControllerBase
{


    private ModuleHostView view;

    private GoldRewardPanel viewUi;

    /// <summary>
    /// These open and close ids are used both for the listeners and for the GetOpenUIMsg and
    /// GetCloseUIMsg answers.
    /// </summary>
    private uint openMsg = UiMessageIds.GoldRewardUI_Open;

    private uint closeMsg = UiMessageIds.GoldRewardUI_Close;

    protected override void OnBindUI()
    { }

    protected override void OnUnbindUI()
    { }

    public override void OpenUI(object args = null)
    {
        // Builds and opens a panel only when none exists, so repeated open messages while it is
        // shown do nothing.
        if (viewUi == null)
        {
            viewUi = new GoldRewardPanel(this);
            viewUi.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        // Skips Close when the panel already reports itself closed, but still drops the reference
        // so the next OpenUI builds a new panel.
        if (viewUi != null && viewUi.isClose == false)
        {
            viewUi.Close();
        }
        viewUi = null;
    }

    /// <summary>
    /// Returns the same message id whatever uiName is passed.
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return openMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return closeMsg;
    }

    /// <summary>
    /// Routes the open and close messages to OpenUI and CloseUI; UnregisterEvents must remove the
    /// same pairs.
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

    protected override void OnRefreshViewData()
    { }

    protected override void OnReleaseViewData()
    { }
}
