/// <summary>
/// Opens and closes the first-reward popup in response to its two message ids, which it registers
/// with MessageCenter and returns for any uiName. OpenUI builds and opens a view only when none
/// exists, so repeated open messages are ignored. CloseUI closes the view if it is still open and
/// always drops the reference, so the next open creates a fresh view.
/// </summary>
public class FirstRewardUIController : UIControllerBase
{
    private FirstRewardUI mView;

    private EggRewardSubModule m_Model;

    private uint OpenUIMsg = UiMessageIds.FirstRewardUI_Open;

    private uint CloseUIMsg = UiMessageIds.FirstRewardUI_Close;

    protected override void OnBindUI()
    {
        
    }

    protected override void OnUnbindUI()
    {

    }

    public override void OpenUI(object args = null)
    {
        if (mView == null){
            mView = new FirstRewardUI(this);
            mView.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {  
        if (mView != null && !mView.isClose){
            mView.Close();
        }
        mView = null;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return OpenUIMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return CloseUIMsg;
    }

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

}
