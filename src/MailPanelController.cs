/// <summary>
/// Drives the mail screen. The mail-open message makes it build one MailViewPanel and open it, and
/// further opens are ignored until the close message arrives. Closing skips Close when the panel
/// already reports itself closed, then drops the reference so the next open creates a new panel.
/// Both message ids are fixed whatever uiName is asked for, and registering and removing listeners
/// use the same OpenUI and CloseUI delegates.
/// </summary>
public class MailPanelController : UIControllerBase
{

    private uint UI_Open = UiMessageIds.MailUI_Open;
    private uint UI_Close = UiMessageIds.MailUI_Close;
    public override uint GetOpenUIMsg(string uiName)
    {
        return this.UI_Open;
    }
    public override uint GetCloseUIMsg(string uiName)
    {
        return this.UI_Close;
    }
    MailViewPanel mUI;
    public override void OpenUI(System.Object args = null)
    {
        if (this.mUI == null)
        {
            this.mUI = new MailViewPanel(this);
            this.mUI.Open(args);
        }
    }

    public override void CloseUI(System.Object args = null)
    {
        if (this.mUI != null)
        {
            if (!this.mUI.isClose)
            {
                this.mUI.Close();
            }
        }
        this.mUI = null;
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(this.UI_Open, this.OpenUI);
        MessageCenter.AddListener(this.UI_Close, this.CloseUI);
    }
    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(this.UI_Open, this.OpenUI);
        MessageCenter.RemoveListener(this.UI_Close, this.CloseUI);
    }
    protected override void OnBindUI()
    {
    }
    protected override void OnUnbindUI()
    {
    }
    protected override void OnRefreshViewData()
    {

    }

    protected override void OnReleaseViewData()
    {

    }
}
