/// <summary>
/// Two transport kinds; Http is 0 and therefore the default value.
/// </summary>
public enum ConnectionKind
{
    Http = 0,
    WebSocket = 1,
}
