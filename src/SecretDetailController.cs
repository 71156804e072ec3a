/*
 * Opens and closes one SecretDetailPanel in answer to its two message ids, and passes the open
 * argument on to the panel. OpenUI creates a panel only while none is held, so duplicate open
 * messages are ignored. CloseUI closes the panel if it is still open and always drops the
 * reference, which lets the next open build a new panel.
 */
using UnityEngine;

public class SecretDetailController : UIControllerBase
{
    private SecretDetailPanel ctrl;
    /// <summary>
    /// Not assigned or read in this class.
    /// </summary>
    private SecretAlbumsPage model;

    private uint _OpenUIMsg = UiMessageIds.SecretDetailUI_Open;
    private uint _CloseUIMsg = UiMessageIds.SecretDetailUI_Close;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
        
    }

    public override void OpenUI(object args = null)
    {
        if (ctrl == null)
        {
            ctrl = new SecretDetailPanel(this);
            ctrl.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (ctrl != null && !ctrl.isClose)
        {
            ctrl.Close();
        }
        // Dropped even if the panel closed on its own, so a later open is never blocked.
        ctrl = null;
        
    }
    public override uint GetOpenUIMsg(string uiName)
    {
        return _OpenUIMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return _CloseUIMsg;
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(_OpenUIMsg, OpenUI);
        MessageCenter.AddListener(_CloseUIMsg, CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(_OpenUIMsg, OpenUI);
        MessageCenter.RemoveListener(_CloseUIMsg, CloseUI);
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}
