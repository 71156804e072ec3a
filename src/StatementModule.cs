/*
 * Opens and closes the statement popup in response to messages and holds one StatementView at a
 * time. RegisterEvents maps the open id to OpenUI and the close id to CloseUI, and
 * UnregisterEvents removes the same pairs.
 */
using System;
/// <summary>Module: statement module.</summary>
public class StatementModule : UIControllerBase
{
    private StatementView openUIResource;
    /// <summary>Message ids.</summary>
    private uint id = UiMessageIds.StatementViewUI_Open, id2 = UiMessageIds.StatementViewUI_Close;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    #region Open and close functions.

    /// <summary>Open UI.</summary> <param name="args">Parameter.</param>
    public override void OpenUI(object args = null)
    {
        if (openUIResource == null)
        {
            // A second open message is ignored while a view exists.
            openUIResource = new StatementView(this);
            openUIResource.Open(args);
        }
    }

    /// <summary>Close the UI.</summary> <param name="args">Parameter.</param>
    public override void CloseUI(object args = null)
    {
        if (openUIResource != null && !openUIResource.isClose) openUIResource.Close();
        // Clearing the reference even when the view already closed means the next open always
        // builds a fresh view.
        openUIResource = null;
    }

    /// <summary>Open message of the UI.</summary> <param name="uiName">UI.</param>
    /// <returns></returns>
    public override uint GetOpenUIMsg(string uiName)
    {
        return id;
    }

    /// <summary>Close message of the UI.</summary> <param name="uiName">UI.</param>
    /// <returns></returns>
    public override uint GetCloseUIMsg(string uiName)
    {
        return id2;
    }
    #endregion

    /// <summary>Message registration.</summary>
    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(id, new Action<object>(OpenUI));
        MessageCenter.AddListener(id2, new Action<object>(CloseUI));
    }

    /// <summary>Unsubscribe the messages.</summary>
    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(id, new Action<object>(OpenUI));
        MessageCenter.RemoveListener(id2, new Action<object>(CloseUI));
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}
