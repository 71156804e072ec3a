/// <summary>
/// Connection states; Uninitialized is 0, the value of an unassigned field.
/// </summary>
public enum ConnectionStatus
{
    Uninitialized = 0,
    Connected = 1,
    Disconnected = 2,
}
