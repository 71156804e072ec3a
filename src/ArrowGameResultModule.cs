/*
 * Opens and closes one result view in response to its open and close messages. When an open
 * request arrives while the view is already up, its args are kept and replayed 0.2 seconds after
 * the next close.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ArrowGameResultModule : UIControllerBase
{
    private ArrowGameResultUI _ui;

    /// <summary>
    /// Holds the args of at most one deferred open. Null means nothing is queued, so an open with
    /// null args while the view is up is not remembered.
    /// </summary>
    private object pendingArgs = null;

    private uint open_UI_msg = UiMessageIds.ArrowGameResultUI_Open;
    private uint close_UI_msg = UiMessageIds.ArrowGameResultUI_Close;

    protected override void OnBindUI()
    {

    }

    protected override void OnUnbindUI()
    {
    }

    public override void OpenUI(object args = null)
    {
        if (_ui == null)
        {
            _ui = new ArrowGameResultUI(this);
            _ui.Open(args);
        }
        else if (pendingArgs == null)
        {
            // Only the first deferred request is kept, and later ones are dropped until this one
            // is replayed.
            pendingArgs = args;
        }
    }

    public override void CloseUI(object args = null)
    {
        if (_ui != null && !_ui.isClose)
        {
            _ui.Close();
        }
        _ui = null;
        
        if (pendingArgs != null)
        {
            // The delay gives the closing view time to finish before ReopenPending builds a new
            // one.
            DOVirtual.DelayedCall(0.2f, ReopenPending);
        }
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return this.open_UI_msg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return close_UI_msg;
    }
    
    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(open_UI_msg, OpenUI);
        MessageCenter.AddListener(close_UI_msg, CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(open_UI_msg, OpenUI);
        MessageCenter.RemoveListener(close_UI_msg, CloseUI);
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }

    /// <summary>
    /// Runs from the delayed call in CloseUI, when _ui is normally null, so OpenUI builds a new
    /// view before the queue is cleared.
    /// </summary>
    private void ReopenPending()
    {
        OpenUI(pendingArgs);
        pendingArgs = null;
    }
}
