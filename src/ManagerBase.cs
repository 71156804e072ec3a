/// <summary>
/// Base of the plain managers that HallManager and NetworkManager create. Each subclass constructor
/// takes a bool and calls Init when it is true.
/// </summary>
public abstract class ManagerBase
{
    public virtual void Init()
    {
    }

    public virtual void Dispose()
    {
    }
}
