/// <summary>
/// Opens and closes one LiveListPanel in response to message-center events. RegisterEvents
/// subscribes OpenUI and CloseUI to fixed message ids, which GetOpenUIMsg and GetCloseUIMsg return
/// whatever name is passed. OpenUI builds and opens a panel only when none exists, so repeated open
/// messages are ignored. CloseUI closes the panel unless it already reports itself closed, then
/// clears the reference so the next open creates a new panel.
/// </summary>
public class LiveUIController : UIControllerBase
{
    private LiveListPanel panel;
    private SettingModel settingModel;
    private uint openMsg = UiMessageIds.LiveUI_Open;
    private uint closeMsg = UiMessageIds.LiveUI_Close;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    public override void OpenUI(object args = null)
    {
        if(panel == null)
        {
            panel = new LiveListPanel(this);
            panel.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if(panel != null && !panel.isClose)
        {
            panel.Close();
        }
        panel = null;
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
