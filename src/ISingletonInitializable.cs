/// <summary>
/// A singleton that runs OnSingletonInit when its instance is handed out.
/// </summary>
public interface ISingletonInitializable
{
    void OnSingletonInit();
}
