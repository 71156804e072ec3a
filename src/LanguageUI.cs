/// <summary>
/// Controls the language selection dialog. RegisterEvents maps the LanguageViewUI open and close
/// messages to OpenUI and CloseUI, and UnregisterEvents removes the same pair. OpenUI creates and
/// opens a LanguageView only when none is held, so repeated open messages are ignored. CloseUI
/// closes the view if it is not already closed and always drops the reference, so the next open
/// builds a fresh view.
/// </summary>
public class LanguageUI : UIControllerBase
{
    public override uint GetCloseUIMsg(string uiName)
    {
        return mCloseMsg;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return mShowMsg;
    }


    private LanguageView mLanguageUI;
    private LanguageModel mLanguageModel;
    private uint mShowMsg = UiMessageIds.LanguageViewUI_Open;
    private uint mCloseMsg = UiMessageIds.LanguageViewUI_Close;
    protected override void OnBindUI()
    {

    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(mShowMsg, OpenUI);
        MessageCenter.AddListener(mCloseMsg, CloseUI);

    }

    public override void OpenUI(object args = null)
    {
        if (mLanguageUI == null)
        {
            mLanguageUI = new LanguageView(this);
            mLanguageUI.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (mLanguageUI != null && !mLanguageUI.isClose)
        {
            mLanguageUI.Close();
        }
        mLanguageUI = null;
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(mShowMsg, OpenUI);
        MessageCenter.RemoveListener(mCloseMsg, CloseUI);
    }

    protected override void OnUnbindUI()
    {

    }

    protected override void OnReleaseViewData()
    {
    }

    protected override void OnRefreshViewData()
    {
    }
}
