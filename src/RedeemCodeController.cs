/// <summary>
/// Opens and closes a single RedeemCodePanel on two message-center ids. A new panel is built only
/// when no reference is held, so repeated open messages are ignored while one is up. Close closes
/// the panel unless it is already closed and then clears the reference. Both message getters ignore
/// uiName, and the bind and view-data hooks do nothing.
/// </summary>
public class RedeemCodeController : UIControllerBase
{
    public override void OpenUI(object args = null)
    {
        if (popup == null)
        {
            popup = new RedeemCodePanel(this);
            popup.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (popup != null && ! popup.isClose)
        {
            popup.Close();
        }
        popup = null;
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

    private uint openMsg = UiMessageIds.RedeemCodeUI_Open;
    private uint closeMsg = UiMessageIds.RedeemCodeUI_Close;
    private RedeemCodePanel popup;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
        
    }
}
