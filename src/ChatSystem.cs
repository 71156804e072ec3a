public class ChatSystem : ModuleBase
{

    private ChatSubsystem subsystem;
    public static ChatSystem Instance
    {
        get;
        private set;
    }
    protected override void RegisterInstance()
    {
        Instance = this;
    }
    protected override void ClearInstance()
    {
        Instance = null;
    }
}
