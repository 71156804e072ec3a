/// <summary>
/// Two command codes, 4097 and 4098; no member is 0, so default(ProtocolCommand) has no name.
/// </summary>
public enum ProtocolCommand
{
    BindToken = 4097,
    SendHeartbeat = 4098,
}
