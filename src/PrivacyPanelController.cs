/// <summary>
/// Opens and closes a single PrivacyPanel in response to two message-center ids. Open is ignored
/// while a panel reference is held. Close closes the panel unless it is already closed and always
/// drops the reference, so the next open builds a fresh panel.
/// </summary>
public class PrivacyPanelController : UIControllerBase
{
    public override uint GetOpenUIMsg(string uiName)
    {
        // Both message getters ignore uiName.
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

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    private uint openMsg = UiMessageIds.PrivacyUI_Open;
    private uint closeMsg = UiMessageIds.PrivacyUI_Close;
    private PrivacyPanel popup;
    public override void OpenUI(object args = null)
    {
        if (popup == null)
        {
            popup = new PrivacyPanel(this);
            popup.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (popup != null && !popup.isClose)
        {
            popup.Close();
        }
        popup = null;
    }
}
