public class ChatSubsystem : ModelBase
{
    protected override void OnSubInit()
    {
    }
    protected override void OnSubRelease()
    {
    }
}
