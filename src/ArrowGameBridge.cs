/*
 * Routes open and close messages and two game update events to a single lazily created
 * GartaZa.ArrowGameUI view. OpenUI builds and opens a view only when none is held. CloseUI drops
 * the reference on every call, so the next open builds a fresh view. Update events reach the view
 * only while it exists, and RegisterEvents and UnregisterEvents add and remove all four listeners
 * as a pair.
 */
using System;

public class ArrowGameBridge : UIControllerBase
{
    private GartaZa.ArrowGameUI arrowGameUI;

    private uint openUIMsg = UiMessageIds.ArrowGameUI_Open;
    private uint closeUIMsg = UiMessageIds.ArrowGameUI_Close;

    public override void OpenUI(object args = null)
    {
        // An open request that arrives while a view is already held is ignored, and its args are
        // lost.
        if (arrowGameUI == null)
        {
            arrowGameUI = new GartaZa.ArrowGameUI(this);
            arrowGameUI.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        // Close is skipped when the view already reports itself closed, but the reference below is
        // cleared either way.
        if (arrowGameUI != null && !arrowGameUI.isClose)
        {
            arrowGameUI.Close();
        }
        arrowGameUI = null;
    }

    /// <summary>
    /// uiName is not used, so this controller answers with its one open message for any name.
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return openUIMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return closeUIMsg;
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(openUIMsg, new Action<object>(OpenUI));
        MessageCenter.AddListener(closeUIMsg, new Action<object>(CloseUI));
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Update101, new Action<object>(OnUpdate101));
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Update102, new Action<object>(OnUpdate102));
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(openUIMsg, new Action<object>(OpenUI));
        MessageCenter.RemoveListener(closeUIMsg, new Action<object>(CloseUI));
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Update101, new Action<object>(OnUpdate101));
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Update102, new Action<object>(OnUpdate102));
    }

    protected override void OnBindUI() { }

    protected override void OnUnbindUI() { }

    protected override void OnRefreshViewData() { }

    protected override void OnReleaseViewData() { }

    private void OnUpdate101(object data)
    {
        // Data that arrives before OpenUI or after CloseUI is silently dropped by the
        // null-conditional call.
        arrowGameUI?.OnUpdate101(data);
    }

    private void OnUpdate102(object data)
    {
        arrowGameUI?.OnUpdate102(data);
    }
}
