/// <summary>
/// Opens and closes the task reward popup in response to two UI messages. RegisterEvents hooks
/// OpenUI and CloseUI to those message ids on MessageCenter. OpenUI builds a GetTaskRewardView only
/// when none exists, so an open message while the popup is up is ignored. Both message getters
/// return the same ids whatever name is passed.
/// </summary>
public class GetTaskRewardController : UIControllerBase
{
    private uint openMsg = UiMessageIds.GetTaskRewardUI_Open;
    private uint closeMsg = UiMessageIds.GetTaskRewardUI_Close;

    private GetTaskRewardView view;
    private LevelSuccessView model;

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
            view = new GetTaskRewardView(this);
            view.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (view != null && !view.isClose)
        {
            view.Close();
        }
        // Cleared even when the view had already closed itself, so the null check in OpenUI never
        // blocks the next open message.
        view = null;
    }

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
