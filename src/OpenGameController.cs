/*
 * Opens one OpenGamePanel on the OpenGameUI open message and closes it on the close message, once
 * RegisterEvents has subscribed both handlers. OpenUI ignores opens while a panel is held. CloseUI
 * closes the panel unless it has already closed and always drops the reference, so the next open
 * builds a new panel.
 */
using GartaZa;

public class OpenGameController : UIControllerBase
{
    private OpenGamePanel _mvcController;
    private OpenBgModel _model;
    private uint _openUIMsg = UiMessageIds.OpenGameUI_Open;
    private uint _closeUIMsg = UiMessageIds.OpenGameUI_Close;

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
            this._mvcController = new OpenGamePanel(this);
            this._mvcController.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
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
    #endregion

    /// <summary>
    /// Returns the same id whatever uiName is passed; GetCloseUIMsg does likewise for the close id.
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return this._openUIMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return this._closeUIMsg;
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}
