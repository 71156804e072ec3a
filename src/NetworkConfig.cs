using UnityEngine;

/// <summary>
/// Server settings read from Resources/NetworkConfig: HTTP or WebSocket, the release and debug hosts
/// and whether network logs are printed.
/// </summary>
public class NetworkConfig : ScriptableObject
{
    public ConnectionKind connectionMode;
    public string releaseHost;
    public string debugHost;
    public bool showNetworkLog;
}
