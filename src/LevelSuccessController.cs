/// <summary>
/// Opens and closes the level result panel on two UI messages, and holds one open request that
/// arrives while a panel is already up. OpenUI builds a GameResultPanel when none exists; otherwise
/// it stores the arguments only if nothing is queued yet, so later requests are dropped. CloseUI
/// closes and clears the panel, then replays the queued arguments.
/// </summary>
public class LevelSuccessController : UIControllerBase
{
    uint openMsg = UiMessageIds.LevelSuccessUI_Open;
    uint closeMsg = UiMessageIds.LevelSuccessUI_Close;

    private GameResultPanel panel;
    private AuxPanelView auxView;
    private object pendingArgs;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    public override void OpenUI(object args = null)
    {
        if (panel == null)
        {
            panel = new GameResultPanel(this);
            panel.Open(args);
        }
        else if (pendingArgs == null)
        {
            pendingArgs = args;
        }
    }

    public override void CloseUI(object args = null)
    {
        if (panel != null && !panel.isClose)
        {
            panel.Close();
        }

        panel = null;
        if (pendingArgs != null)
        {
            // Replays after 0.2 seconds regardless of time scale; panel is already null, so OpenUI
            // builds a new one, and the queue is cleared only after that call.
            DG.Tweening.DOVirtual.DelayedCall(0.2f, () =>
            {
                OpenUI(pendingArgs);
                pendingArgs = null;
            }, true);
        }
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return openMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return closeMsg;
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(openMsg, OpenUI);
        MessageCenter.AddListener(closeMsg, CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(openMsg, OpenUI);
        MessageCenter.RemoveListener(closeMsg, CloseUI);
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}
