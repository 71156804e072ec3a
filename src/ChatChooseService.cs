/*
 * Publishes the bound service as the static Instance while its UI is bound.
 */
using GartaZa;

/// <summary>
///   <para>选择聊天</para>
/// </summary>
public class ChatChooseService : ModuleBase
{
    private ChatChooseHandler _handler;
    public static ChatChooseService Instance { get; private set; }
    protected override void OnBindUI()
    {
        ChatChooseService.Instance = this;
    }

    protected override void OnUnbindUI()
    {
        // Unbinding any instance clears Instance, even if a different instance bound later.
        ChatChooseService.Instance = null;
    }
}
