/*
 * Publishes the bound service as the static Instance while its UI is bound.
 */
using GartaZa;

/// <summary>
///   <para>添加语音次数</para>
/// </summary>
public class ChatNumberService : ModuleBase
{
    private ChatNumberHandler _handler;
    public static ChatNumberService Instance { get; private set; }
    protected override void OnBindUI()
    {
        ChatNumberService.Instance = this;
    }

    protected override void OnUnbindUI()
    {
        // Unbinding any instance clears Instance, even if another instance bound later.
        ChatNumberService.Instance = null;
    }
}
