/*
 * Holds the release and debug API addresses and the app identifier as static values, and on Init
 * creates the login, config and announcement modules.
 */
using UnityEngine;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using UnityEngine.Networking;
namespace GartaZa
{
    /// <summary>
    /// 网络管理类
    /// </summary>
    public class NetworkManager : BaseUnityManager<NetworkManager>
    {
        public const string DomainRelease = "release-host.example";
        /// <summary>
        /// Built from the release host with the https scheme and the /api/ path, the same shape as
        /// the debug address.
        /// </summary>
        public static readonly string DomainReleaseUrl = $"https://{DomainRelease}/api/";
        public const string DomainDebugUrl = "https://debug-host.example/api/";
        public const string identifier = "com.telberen.legend";
        
        // 服务器地址
        public static string DebugApiUrl
        {
            // Always returns the debug address, whatever the build.
            get
            {
                return DomainDebugUrl;
            }
        }
        
        // 是否有sim卡
        public static bool haveSimCard = false;
    
        LoginModule _loginModule;
        ConfigManager _configManager;
        AnnounceModule _announceModule;

        public override void Init()
        {
            Init_NetworkManager();
        }
        
        void Init_NetworkManager()
        {
            // The modules are created once here and kept only in these fields.
            _loginModule = new LoginModule(true);
            _configManager = new ConfigManager(true);
            _announceModule = new AnnounceModule(true);
        }

    }
}
