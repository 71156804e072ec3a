/// <summary>
/// Screen controller: a module that opens and closes one screen when its open/close UI messages
/// arrive. Subclasses subscribe OpenUI/CloseUI to those messages in RegisterEvents, which
/// ModuleBase.Init runs, and remove them in UnregisterEvents, which Dispose runs.
/// </summary>
public abstract class UIControllerBase : ModuleBase
{
    /// <summary>
    /// The UI message dispatcher (the same object as uiMessageBus once Init has run).
    /// </summary>
    protected UIEventType MessageCenter => EventDispatcher<UIEventType, uint, object>.Instance;

    /// <summary>
    /// The game message dispatcher (GameMessageIds).
    /// </summary>
    protected GameEventGroup GameMessageCenter => EventDispatcher<GameEventGroup, uint, object>.Instance;

    public virtual void OpenUI(object args = null)
    {
    }

    public virtual void CloseUI(object args = null)
    {
    }

    public virtual uint GetOpenUIMsg(string uiName)
    {
        return 0;
    }

    public virtual uint GetCloseUIMsg(string uiName)
    {
        return 0;
    }
}
