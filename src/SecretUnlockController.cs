/*
 * Opens and closes one SecretUnlockPanel in answer to its two message ids, and forwards the open
 * argument (the unlock type) to the panel. OpenUI creates a panel only while none is held, so
 * duplicate open messages are ignored. CloseUI closes the panel if it is still open and always
 * drops the reference, so each later open builds a new panel with its fields reset.
 */
using UnityEngine;

public class SecretUnlockController : UIControllerBase
{
    private SecretUnlockPanel ctrl;
    /// <summary>
    /// Not assigned or read in this class.
    /// </summary>
    private SecretDetailPage model;

    private uint _OpenUIMsg = UiMessageIds.SecretUnlockUI_Open;
    private uint _CloseUIMsg = UiMessageIds.SecretUnlockUI_Close;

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
            ctrl = new SecretUnlockPanel(this);
            ctrl.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (ctrl != null && !ctrl.isClose)
        {
            ctrl.Close();
        }
        // Dropped even if the panel closed on its own, so the next open is never blocked.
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
