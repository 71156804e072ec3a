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

    protected override void OnFocusGained()
    {
    }

    protected override void OnFocusLost()
    {
    }

    private uint openMsg = UiMessageIds.RedeemCodeUI_Open;
    private uint closeMsg = UiMessageIds.RedeemCodeUI_Close;
    private RedeemCodePanel popup;

    protected override void OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        
    }
}
