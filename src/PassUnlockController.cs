/*
 * Opens a single PassUnlockPanel on the PassunlockUI open message and closes it on the close
 * message, after RegisterEvents subscribes OpenUI and CloseUI. A held panel reference blocks
 * further opens. CloseUI closes the panel only if it has not closed itself, then clears the
 * reference so the next open constructs a new one.
 */
using GartaZa;

public class PassUnlockController : UIControllerBase
{
    private PassUnlockPanel _mvcController;
    private SharedUiModel _model;
    private uint _openUIMsg = UiMessageIds.PassunlockUI_Open;
    private uint _closeUIMsg = UiMessageIds.PassunlockUI_Close;

    #region 生命周期函数

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    public override void OpenUI(object args = null)
    {
        if (this._mvcController == null)
        {
            this._mvcController = new PassUnlockPanel(this);
            this._mvcController.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        // The isClose check keeps an already closed panel from being closed a second time.
        if (this._mvcController != null && !this._mvcController.isClose)
            this._mvcController.Close();

        this._mvcController = null;
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(this._openUIMsg, this.OpenUI);
        MessageCenter.AddListener(this._closeUIMsg, this.CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(this._openUIMsg, this.OpenUI);
        MessageCenter.RemoveListener(this._closeUIMsg, this.CloseUI);
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }

    #endregion

    /// <summary>
    /// The same id is returned for any uiName.
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return this._openUIMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return this._closeUIMsg;
    }
}
