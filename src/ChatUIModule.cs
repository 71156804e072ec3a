/// <summary>
/// Opens and closes the chat popup in answer to the ChatUI open and close messages, and keeps at
/// most one controller. OpenUI builds and opens a new ChatUIController only when none is held,
/// passing its argument on as the role index. CloseUI closes the controller if it is not already
/// closed and always drops the reference, so the next open builds a new one. Both getters return
/// the same message pair whatever name is passed.
/// </summary>
public class ChatUIModule : UIControllerBase
{

    protected override void OnBindUI()
    {
    }
    protected override void OnUnbindUI()
    {
    }
    private ChatUIController chatUI;
    private BuyPropPanel buyPropPanel;
    private uint openMsg = UiMessageIds.ChatUI_Open;
    private uint closeMsg = UiMessageIds.ChatUI_Close;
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
    public override void OpenUI(object args = null)
    {
        if (chatUI == null)
        {
            chatUI = new ChatUIController(this);
            chatUI.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (chatUI != null && !chatUI.isClose)
        {
            chatUI.Close();
        }
        chatUI = null;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return this.openMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return this.closeMsg;
    }

    protected override void OnRefreshViewData()
    {
    }
    protected override void OnReleaseViewData()
    {
    }
}
