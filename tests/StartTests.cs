using PrivoVel.Net;
using PrivoVel.NetKit;
using UnityEngine;
using Xunit;

// The start logs in, loads the config, keeps the token and opens the login screen, whose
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

    // A login made while the device is offline fails its five tries and opens the relogin tips; back
    // online, one tap on its button signs in again.
    [Fact]
    public void FailedLoginOpensTheReloginTipsWhoseButtonSignsInAgain()
    {
        GameBoot.ToLobby();
        Application.internetReachability = NetworkReachability.NotReachable;
        EngineLoop.Run(6); // the network check sees it within 5 s
        new LoginModule(); // as NetworkManager starts it: the ad SDK's attribution sends the login
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Loading/com_tips") != null, 150f), "relogin tips");
        Assert.False(LoginKit.Instance.IsAuthenticated);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        EngineLoop.Run(6);
        Assert.True(ToolkitDebug.Tap("Loading/com_tips/btn_relog"));
        Assert.True(GameBoot.RunUntil(() => { System.Threading.Thread.Sleep(10); return LoginKit.Instance.IsAuthenticated; }, 10f), "signed in");
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Loading/com_tips") == null, 2f));
        GameBoot.ToLobby();
    }
}
