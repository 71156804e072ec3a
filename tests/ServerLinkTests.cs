using GartaZa;
using PrivoVel.Net;
using PrivoVel.NetKit;
using UnityEngine;
using Xunit;

// Job 1 and 20: login, the config download and the token kept for the next request.
public class ServerLinkTests
{
    [Fact]
    public void NetworkManagerLogsInLoadsTheConfigAndKeepsTheToken()
    {
        TestSetup.FreshDataFolder();
        string server = ServerFixture.Url;
        bool loginInit = false;
        AppEventGroup.Instance.AddOnceListener(GameEventIds.LoginInit, _ => loginInit = true);
        NetworkManager.Instance.Init();
        for (int i = 0; i < 1800 && !loginInit; i++) EngineLoop.Tick();
        Assert.True(loginInit);
        Assert.Contains("\"login\"", ServerFixture.Requests("login"));
        Assert.Contains("\"GET\"", ServerFixture.Requests("config/default"));
        string token = TokenManager.Instance.Token;
        Assert.False(string.IsNullOrEmpty(token));
        Assert.Equal(token, LoginKit.Instance.CurrentLoginResult.Token);
        Assert.NotNull(ConfigManager.GetCommonConf());
    }
}
