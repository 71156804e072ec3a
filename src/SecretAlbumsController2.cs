/*
 * Opens and closes one SecretAlbumsNextPanel in answer to the two message ids held in the fields.
 * RegisterEvents ties those ids to OpenUI and CloseUI. OpenUI builds a panel only while none is
 * held, so a repeated open message does nothing. CloseUI closes the panel if it is still open and
 * then forgets it, so the next open builds a fresh one.
 */
using UnityEngine;

public class SecretAlbumsController2 : UIControllerBase
{
    private SecretAlbumsNextPanel ctrl;
    private SecretAlbumsState state;

    private uint _OpenUIMsg = UiMessageIds.SecretAlbumsNextUI_Open;
    private uint _CloseUIMsg = UiMessageIds.SecretAlbumsNextUI_Close;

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
            ctrl = new SecretAlbumsNextPanel(this);
            ctrl.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (ctrl != null && !ctrl.isClose)
        {
            ctrl.Close();
        }
        // Cleared even when the panel had already closed itself; otherwise OpenUI would never
        // build a new one.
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
        // Both handlers must be removed in UnregisterEvents with the same message ids, or a
        // released controller keeps answering.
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
