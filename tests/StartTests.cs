using PrivoVel.Net;
using PrivoVel.NetKit;
using Xunit;

// Job 1: the start logs in, loads the config, keeps the token and opens the login screen; start leads to the lobby.
public class StartTests
{
    [Fact]
    public void BootLogsInLoadsTheConfigShowsLoginAndStartOpensTheLobby()
    {
        GameBoot.ToLogin();
        Assert.Contains("\"login\"", ServerFixture.Requests("login"));
        Assert.Contains("\"GET\"", ServerFixture.Requests("config/default"));
        string token = TokenManager.Instance.Token;
        Assert.False(string.IsNullOrEmpty(token));
        Assert.Equal(token, LoginKit.Instance.CurrentLoginResult.Token);
        Assert.NotNull(ConfigManager.GetCommonConf());
        GameBoot.ToLobby();
        Assert.NotNull(ToolkitDebug.Find("Normal/com_hall/btn_gold"));
    }
}
