/// <summary>
/// Announcement module that NetworkManager creates beside the login and config managers. Nothing in
/// the game asks it for announcements, so it only takes part in the manager lifecycle.
/// </summary>
public class AnnounceModule : ManagerBase
{
    public AnnounceModule(bool a = true)
    {
        if (a)
        {
            Init();
        }
    }
}
