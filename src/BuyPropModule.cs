/// <summary>
/// Manages one BuyPropUI window, opened and closed by the SheepwindowUI open and close ids that
/// RegisterEvents hooks into MessageCenter. OpenUI creates a window only while none is held, so the
/// args of an open message that arrives while one is shown are dropped. CloseUI closes a window
/// that has not already closed itself and clears the reference, so the next open builds a new one.
/// </summary>
public class BuyPropModule : UIControllerBase
{
    private uint m_OpenUIMsg = UiMessageIds.SheepwindowUI_Open;
    private uint m_CloseUIMsg = UiMessageIds.SheepwindowUI_Close;
    private BuyPropUI mWindow;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    public override void OpenUI( object args = null)
    {
       if (mWindow == null)
       {
          mWindow = new BuyPropUI(this);
          mWindow.Open(args);
       }
    }

    public override void CloseUI( object args = null)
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
        MessageCenter.AddListener(m_OpenUIMsg, this.OpenUI);
        MessageCenter.AddListener(m_CloseUIMsg, this.CloseUI);
    }

    // 移除事件监听
    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(m_OpenUIMsg, this.OpenUI);
        MessageCenter.RemoveListener(m_CloseUIMsg, this.CloseUI);
    }

    protected override void OnRefreshViewData()
    {

    }

    protected override void OnReleaseViewData()
    {

    }
   
}
