/// <summary>
/// Drives one BroadcastUI window from two MessageCenter message ids. OpenUI builds and opens a
/// window only while none is held, so repeated open messages do nothing until CloseUI runs. CloseUI
/// closes a window that is still open and then clears the reference, even if the window had closed
/// itself, so the next open creates a new instance. The view-data hooks are empty.
/// </summary>
public class BroadcastModule : UIControllerBase
{
    private uint m_OpenUIMsg = UiMessageIds.BroadcastUI_Open;
    private uint m_CloseUIMsg = UiMessageIds.BroadcastUI_Close;
    private BroadcastUI mWindow;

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
            mWindow = new BroadcastUI(this);
            mWindow.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (mWindow != null && !mWindow.isClose)
        {
            mWindow.Close();
        }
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

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}
