/// <summary>
/// Opens and closes one ArrowTipsUI window when MessageCenter delivers the two message ids that
/// RegisterEvents hooks up. OpenUI builds a window only while mWindow is null, so an open message
/// that arrives while a window is shown is ignored and its args are dropped.
/// </summary>
public class ArrowTipsModule : UIControllerBase
{
    private uint m_OpenUIMsg = UiMessageIds.ArrowTipsUI_Open;
    private uint m_CloseUIMsg = UiMessageIds.ArrowTipsUI_Close;
    private ArrowTipsUI mWindow;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    public override void OpenUI(object args = null)
    {
        if (mWindow == null)
        {
            mWindow = new ArrowTipsUI(this);
            mWindow.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (mWindow != null && !mWindow.isClose)
        {
            mWindow.Close();
        }

        // Cleared even when the window already reports isClose, so a window that closed itself
        // does not block the next open.
        mWindow = null;
    }

    // 开启ui事件
    public override uint GetOpenUIMsg(string uiName)
    {
        return m_OpenUIMsg;
    }

    // 关闭ui事件
    public override uint GetCloseUIMsg(string uiName)
    {
        return m_CloseUIMsg;
    }

    // 添加事件监听
    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(m_OpenUIMsg, OpenUI);
        MessageCenter.AddListener(m_CloseUIMsg, CloseUI);
    }

    // 移除事件监听
    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(m_OpenUIMsg, OpenUI);
        MessageCenter.RemoveListener(m_CloseUIMsg, CloseUI);
    }
}
