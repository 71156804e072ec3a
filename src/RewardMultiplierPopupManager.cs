/// <summary>
/// Opens and closes one RewardMultiplierPopup in response to the open and close message ids, which
/// are registered with MessageCenter in RegisterEvents. The held _reward reference means at most
/// one popup exists at a time.
/// </summary>
public class RewardMultiplierPopupManager : UIControllerBase
{
    public RewardMultiplierPopupManager()
    {
    }

    private RewardMultiplierPopup _reward;
    private RewardBoxSubModule _subModule;
    private uint _openMsg = UiMessageIds.RewardMulNewUI_Open;
    private uint _closeMsg = UiMessageIds.RewardMulNewUI_Close;

    protected override void OnBindUI()
    {
    }
    protected override void OnUnbindUI()
    {
    }
    public override void OpenUI(object args = null)
    {
        // An open message that arrives while a popup is held is ignored. CloseUI clears the
        // reference, so the next open builds a fresh popup.
        if (_reward == null)
        {
            _reward = new RewardMultiplierPopup(this);
            _reward.Open(args);
        }
    }
    public override void CloseUI(object args = null)
    {
        if (_reward != null && !_reward.isClose)
            _reward.Close();
        _reward = null;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return _openMsg;
    }
    public override uint GetCloseUIMsg(string uiName)
    {
        return _closeMsg;
    }
    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(_openMsg, OpenUI);
        MessageCenter.AddListener(_closeMsg, CloseUI);
    }
    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(_openMsg, OpenUI);
        MessageCenter.RemoveListener(_closeMsg, CloseUI);
    }
    protected override void OnRefreshViewData()
    {
    }
    protected override void OnReleaseViewData()
    {
    }
}
