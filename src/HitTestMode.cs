/// <summary>
/// Two hit-test modes; Default is 0, so unset fields use it.
/// </summary>
public enum HitTestMode
{
    Default = 0,
    Raycast = 1,
}
