/// <summary>
/// Opens and closes the reward box panel in response to its open and close message ids, which are
/// registered with MessageCenter. OpenUI creates and opens a new RewardBoxPanel only when none is
/// held, so repeated open messages are ignored. CloseUI closes the panel if it is not already
/// closed and always drops the reference. This lets the next open build a fresh panel with reset
/// wheel state. Both message getters ignore uiName.
/// </summary>
public class RewardBoxPanelManager:UIControllerBase
{
    private RewardBoxPanel _currOpenUI;
    private RewardModel _model;
    private uint OpenUIMsg = UiMessageIds.RewardboxUI_Open;
    private uint CloseUIMsg = UiMessageIds.RewardboxUI_Close;

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(OpenUIMsg, OpenUI);
        MessageCenter.AddListener(CloseUIMsg, CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(OpenUIMsg, OpenUI);
        MessageCenter.RemoveListener(CloseUIMsg, CloseUI);
    }

    protected override void OnRefreshViewData()
    {
        
    }

    protected override void OnReleaseViewData()
    {
      
    }

    public override void OpenUI(object args =null)
    {
        if (_currOpenUI == null)
        {
            _currOpenUI = new RewardBoxPanel(this);
            _currOpenUI.Open(args);
        }
    }

    public override void CloseUI(object args =null)
    {
        if (_currOpenUI != null&&!_currOpenUI.isClose)
        {
            _currOpenUI.Close();
        }
        _currOpenUI = null;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return OpenUIMsg;
    }
    public override uint GetCloseUIMsg(string uiName)
    {
        return CloseUIMsg;
    }

    public RewardBoxPanelManager()
    {
    }

    protected override void OnBindUI()
    {
        
    }

    protected override void OnUnbindUI()
    {
        
    }
}
