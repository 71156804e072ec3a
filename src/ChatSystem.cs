/// <summary>
/// Module that exposes itself through the static Instance only while its UI is bound, and clears it
/// on unbind.
/// </summary>
public class ChatSystem : ModuleBase
{

    private ChatSubsystem subsystem;
    public static ChatSystem Instance
    {
        get;
        private set;
    }
    protected override void OnBindUI()
    {
        Instance = this;
    }
    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
