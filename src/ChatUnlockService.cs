using GartaZa;

/// <summary>
///   <para>隐藏语音皮肤解锁界面控制</para>
/// </summary>
public class ChatUnlockService : ModuleBase
{
    private ChatUnlockHandler _handler;
    public static ChatUnlockService Instance { get; private set; }
    /// <summary>
    /// Instance is set on start and cleared on stop, so it is null outside the service's lifetime.
    /// </summary>
    protected override void OnServiceStart()
    {
        ChatUnlockService.Instance = this;
    }

    protected override void OnServiceStop()
    {
        ChatUnlockService.Instance = null;
    }

    /// <summary>
    /// This service registers no messages; ChatUnlockModule handles the popup's open and close.
    /// </summary>
    protected override void RegisterMessages()
    {
    }

    protected override void UnregisterMessages()
    {
    }

    protected override void OnPreload()
    {
    }

    protected override void OnPostload()
    {
    }
}
