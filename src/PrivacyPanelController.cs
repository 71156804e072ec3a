public class PrivacyPanelController : UIControllerBase
{
    public override uint GetOpenUIMsg(string uiName)
    {
        return openMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return closeMsg;
    }

    protected override void RegisterListeners()
    {
        MessageCenter.AddListener(openMsg, OpenUI);
        MessageCenter.AddListener(closeMsg, CloseUI);
    }

    protected override void UnregisterListeners()
    {
        MessageCenter.RemoveListener(openMsg, OpenUI);
        MessageCenter.RemoveListener(closeMsg, CloseUI);
    }

    protected override void OnAwake()
    {
    }

    protected override void OnDestroy()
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
