/// <summary>
/// Shows tips one at a time. The SCTipsUI open message carries a TipsData, which is queued in the
/// model; ShowToast then opens a TipsView only when none is on screen. When the view's transition
/// finishes, it sends the close message with the same TipsData. CloseData returns that data to the
/// pool, closes the view and calls ShowToast again to display the next queued tip. CloseUI always
/// clears the view reference, so a new view can open.
/// </summary>
public class TipsUI : UIControllerBase
{
    private TipsView mJoastUI;

    private TipsQueueModel mJoastModel;

    private uint mShowMsg = UiMessageIds.SCTipsUI_Open;
    private uint mCloseMsg = UiMessageIds.SCTipsUI_Close;

    protected override void OnBindUI()
    {
        mJoastModel = ModelCenter<ModelKey>.Instance.GetModel("JoastModel") as TipsQueueModel;
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(mShowMsg, SCAddJoast);
        MessageCenter.AddListener(mCloseMsg, CloseData);
    }

    public override void OpenUI(object args = null)
    {
        if (mJoastUI == null)
        {
            mJoastUI = new TipsView(this);
            mJoastUI.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (mJoastUI != null && !mJoastUI.isClose)
        {
            mJoastUI.Close();
        }
        mJoastUI = null;
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(mShowMsg, SCAddJoast);
        MessageCenter.RemoveListener(mCloseMsg, CloseData);
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return mShowMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return mCloseMsg;
    }

    protected override void OnUnbindUI()
    {

    }

    private void SCAddJoast(object a)
    {
        TipsData data = a as TipsData;
        if (data == null)
        {
            return;
        }
        mJoastModel.AddTips(data);
        ShowToast();
    }

    void ShowToast()
    {
        //如果正在显示中，直接返回
        if (mJoastUI != null)
        {
            return;
        }
        //显示一个
        var data = mJoastModel.GetTips();
        if (data != null)
        {
            OpenUI(data);
        }
    }

    void CloseData(object a)
    {
        (a as TipsData).Rest();
        CloseUI(null);
        ShowToast();
    }
}
