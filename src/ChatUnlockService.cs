/*
 * Publishes the bound service as the static Instance while its UI is bound. Its event and
 * view-data hooks are empty, so it reacts to no messages itself.
 */
using GartaZa;

/// <summary>
///   <para>隐藏语音皮肤解锁界面控制</para>
/// </summary>
public class ChatUnlockService : ModuleBase
{
    private ChatUnlockHandler _handler;
    public static ChatUnlockService Instance { get; private set; }
    protected override void OnBindUI()
    {
        ChatUnlockService.Instance = this;
    }

    protected override void OnUnbindUI()
    {
        // Unbinding any instance clears Instance, even if another instance bound later.
        ChatUnlockService.Instance = null;
    }

    protected override void RegisterEvents()
    {
    }

    protected override void UnregisterEvents()
    {
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}
