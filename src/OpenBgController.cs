/*
 * Shows and hides a single OpenBgPanel when the OpenBgUI open and close messages arrive, once
 * RegisterEvents has subscribed OpenUI and CloseUI. The panel reference doubles as the open flag.
 * OpenUI does nothing while it is set. CloseUI closes the panel only if it has not closed itself,
 * then clears the reference so a later open rebuilds it.
 */
using GartaZa;

public class OpenBgController : UIControllerBase
{
    private OpenBgPanel _mvcController;
    private OpenBgModel _model;
    private uint _openUIMsg = UiMessageIds.OpenBgUI_Open;
    private uint _closeUIMsg = UiMessageIds.OpenBgUI_Close;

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
            this._mvcController = new OpenBgPanel(this);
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
    /// uiName is ignored, and the same id comes back for any name; GetCloseUIMsg behaves the same
    /// way.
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
