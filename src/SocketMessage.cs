/// <summary>
/// A command sent on the game WebSocket: 4097 binds the token, 4098 is the heartbeat.
/// </summary>
public class SocketMessage
{
    public int cmd;
    public string token;
}
