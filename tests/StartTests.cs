using PrivoVel.Net;
using PrivoVel.NetKit;
using Xunit;

// Job 1: the start logs in, loads the config, keeps the token and opens the login screen, whose
// privacy link opens its text; start leads to the lobby.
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

        // Other tests may have left the login screen already: StartupFlow's own open message brings it back.
        if (ToolkitDebug.Find("Normal/com_login_page") == null) UIEventType.Instance.Dispatch(UiMessageIds.GameLoginUI_Open);
        Assert.True(ToolkitDebug.Tap("Normal/com_login_page/text_privacy_user/text_privacy_user/link_href1"));
        var privacy = (UiList)ToolkitDebug.Find("Popup/com_privacy/text_list");
        Assert.StartsWith("Privacy Policy", privacy.GetChildAt(0).text);
        GameBoot.RunUntil(() => false, 0.5f);
        Assert.True(ToolkitDebug.Tap("Popup/com_privacy/btn_close"));
        GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_privacy") == null, 2f);

        GameBoot.ToLobby();
        Assert.NotNull(ToolkitDebug.Find("Normal/com_hall/btn_gold"));
    }
}
