/// <summary>
/// Opens and closes one LevelAlbumPanel in response to its open and close message ids, which it
/// also reports for any UI name.
/// </summary>
public class AlbumController : UIControllerBase
{
        private LevelAlbumPanel m_IUI = null;

        // Open Page

        private uint m_OpenPageMsg = UiMessageIds.AlubumUI_Open;

        // Close PageMsg

        private uint m_ClosePageMsg = UiMessageIds.AlubumUI_Close;


    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }


    //open Page
    public override void OpenUI(object args = null)
    {
        // Opening while a panel already exists does nothing, so repeated open messages do not
        // stack panels.
        if( m_IUI == null)
        {
            m_IUI = new LevelAlbumPanel(this);
            m_IUI.Open(args);
        }
        
    }

    //close Page
    public override void CloseUI(object args = null)
    {
        if(m_IUI != null && !m_IUI.isClose)
        {
            m_IUI.Close();
        }
        // The reference is cleared even when the panel already reports closed, so the next open
        // message builds a new panel.
        m_IUI = null;
    }

    /// <summary>
    /// The uiName argument is ignored, so every name gets the same id.
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return m_OpenPageMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return m_ClosePageMsg;
    }

    protected override void RegisterEvents()
    {
        // The same handler pair must be removed in UnregisterEvents, or the controller keeps
        // receiving messages.
        MessageCenter.AddListener(m_OpenPageMsg,OpenUI);
        MessageCenter.AddListener(m_ClosePageMsg,CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(m_OpenPageMsg,OpenUI);
        MessageCenter.RemoveListener(m_ClosePageMsg,CloseUI);
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}
