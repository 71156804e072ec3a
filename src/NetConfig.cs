/// <summary>
/// 网络配置类，包含连接模式与请求主机地址。
/// </summary>
public class NetConfig
{
    /// <summary>
    /// 连接模式。
    /// </summary>
    public ConnectionKind ConnMode;
    
    /// <summary>
    /// 请求主机地址
    /// </summary>
    public string RequestHost;
}
