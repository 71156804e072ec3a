/// <summary>
/// Bus of the server-side messages (ServerMessageIds): GetConfig is heard by ConfigManager.
/// </summary>
public class ServerEventGroup : EventDispatcher<ServerEventGroup, uint, object> { }
