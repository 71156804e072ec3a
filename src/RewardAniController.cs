/*
 * Opens a new RewardAniUI for each open message and keeps every opened UI in a first-in, first-out
 * queue. A close message removes the oldest entry and closes it if it has not already closed. When
 * an open arrives while earlier UIs are still queued, a 3-second delayed call asks whichever UI is
 * oldest at that moment to close itself.
 */
using System.Collections.Generic;
using DG.Tweening;

public class RewardAniController : UIControllerBase
{
    private RewardAniModel model;

    public override void OpenUI(object args = null)
    {
        if (modelPath.Count > 0)
        {
            // The queue is read again when the delay fires, so the delay targets the UI at the
            // head then, which may not be the one present now.
            DOVirtual.DelayedCall(3, () =>
            {
                if (modelPath.Count > 0)
                {
                    modelPath.Peek()?.CtrlCloseUI();
                }
            });
        }
        
        var ui = new RewardAniUI(this);
        ui.Open(args);

        // The new UI is queued behind the older ones, so close requests reach the older ones
        // first.
        modelPath.Enqueue(ui);
    }

    public override void CloseUI(object args = null)
    {
        if (modelPath.Count > 0)
        {
            // The entry is removed even if the UI has already closed itself, which keeps the queue
            // in step with close messages.
            var currModelPath =modelPath.Dequeue();
            if (currModelPath != null && !currModelPath.isClose)
            {
                currModelPath.Close();
            }
        }
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return RewardAniUI_Open;
    }
    public override uint GetCloseUIMsg(string uiName)
    {
        return RewardAniUI_Close;
    }
    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(RewardAniUI_Open, OpenUI);
        MessageCenter.AddListener(RewardAniUI_Close, CloseUI);
    }
    protected override void UnregisterEvents()
    {

        MessageCenter.RemoveListener(RewardAniUI_Open, OpenUI);
        MessageCenter.RemoveListener(RewardAniUI_Close, CloseUI);
    }

    private uint RewardAniUI_Open = UiMessageIds.RewardAniUI_Open;
    private uint RewardAniUI_Close = UiMessageIds.RewardAniUI_Close;
    private Queue<RewardAniUI> modelPath = new Queue<RewardAniUI>();
    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}
