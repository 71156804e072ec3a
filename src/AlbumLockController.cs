/// <summary>
/// Opens and closes AlbumLockPanel in response to two MessageCenter messages registered in
/// RegisterEvents, and keeps at most one panel alive. GetOpenUIMsg and GetCloseUIMsg return those
/// same message IDs whatever name is passed.
/// </summary>
public class AlbumLockController : UIControllerBase
{
    private AlbumLockPanel view;
    private SavingPotState state;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    public override void OpenUI(object args = null)
    {
        // An open message that arrives while a panel exists is ignored.
        if (view == null)
        {
            view = new AlbumLockPanel(this);
            view.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        // The panel is closed only if it is still open, and view is cleared either way, so the
        // next open message builds a new panel.
        if (view != null && !view.isClose)
        {
            view.Close();
        }
        view = null;
    }

    private uint openMsg = UiMessageIds.ScAlbumLockUI_Open;// 打开页面
    private uint closeMsg = UiMessageIds.ScAlbumLockUI_Close;// 关闭页面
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
