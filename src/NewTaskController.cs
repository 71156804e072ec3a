/*
 * Opens and closes one NewTaskUI panel in response to two message ids. RegisterEvents subscribes
 * OpenUI and CloseUI to those ids, and UnregisterEvents removes both. OpenUI builds a panel only
 * when none is held. CloseUI closes the panel if it is not yet closed and then drops the
 * reference. RewardData is a plain holder of one int and two int arrays.
 */
using GartaZa;
using UnityEngine;

public class RewardData
{
    public int rewards;
    
    public int[] Boost;
    
    public int[] weight;
}

public class NewTaskController : UIControllerBase
{
    private NewTaskUI _mvcController;
    private EndUIPanel _endPanel;
    private uint _openUIMsg = UiMessageIds.NewTaskUI_Open;
    private uint _closeUIMsg = UiMessageIds.NewTaskUI_Close;

    #region 生命周期函数

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    public override void OpenUI(object args = null)
    {
        // A repeated open message while a panel is held does nothing, and its args are dropped.
        if (this._mvcController == null)
        {
            this._mvcController = new NewTaskUI(this);
            this._mvcController.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (this._mvcController != null && !this._mvcController.isClose)
            this._mvcController.Close();

        // The reference is cleared even if the panel already closed itself, so the next OpenUI
        // builds a fresh NewTaskUI.
        this._mvcController = null;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return this._openUIMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return this._closeUIMsg;
    }

    #endregion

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
}
