using System.Linq;
using PrivoVel.DataStorage;
using PrivoVel.Net;
using PrivoVel.NetKit;
using UnityEngine;
using Xunit;

// Settings and profile, notices, saved progress, server upkeep, web pages.
public class UpkeepTests
{
    // Runs frames until the condition holds, giving the server's answers real time to arrive.
    static bool Until(System.Func<bool> condition, float seconds = 10) =>
        GameBoot.RunUntil(() => { System.Threading.Thread.Sleep(10); return condition(); }, seconds);

    static int Count(string path) => Newtonsoft.Json.Linq.JArray.Parse(ServerFixture.Requests(path)).Count;

    static void Tap(string path)
    {
        EngineLoop.Run(0.5f); // past the quick-click guard
        Assert.True(ToolkitDebug.Tap(path), path);
        EngineLoop.Tick();
    }

    static void Open(uint msg, object args = null) => EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(msg, args);

    // The lobby's settings save sound, name and language; the theme popup saves the theme.
    [Fact]
    public void SettingsSaveSoundNameLanguageAndTheme()
    {
        GameBoot.ToLobby();
        Tap("Normal/com_hall/btn_setting");
        Assert.True(Until(() => ToolkitDebug.Find("Popup/com_setting") != null, 3));
        bool sound = PlayerPrefs.GetFloat("soundVolume", 1) > 0;
        Tap("Popup/com_setting/btn_sound");
        Assert.Equal(!sound, PlayerPrefs.GetFloat("soundVolume", 1) > 0);
        Assert.Equal(sound ? 0 : 1, ((SettingsWindow)ToolkitDebug.Find("Popup/com_setting")).btn_sound.on_off.selectedIndex);
        Tap("Popup/com_setting/btn_sound");
        Assert.True(ToolkitDebug.Type("Popup/com_setting/edit_name/input", "Alice"));
        Tap("Popup/com_setting/edit_name/btn_amend");
        Assert.Equal("Alice", GameData.PlayerName.Value);
        Assert.Equal("Name saved", ((TextLabel)ToolkitDebug.Find("Tips/com_tips/node_tips/text_tips")).text);

        Tap("Popup/com_setting/btn_language");
        Assert.True(Until(() => ToolkitDebug.Find("Popup/com_language/list/#7") != null, 3));
        Tap("Popup/com_language/list/#1");
        Assert.Equal("fr", PlayerPrefs.GetString("LangIdKey"));
        Assert.Equal("Nom enregistré", Localization.GetContent("save_name"));
        Tap("Popup/com_language/list/#0");
        Assert.Equal("en", PlayerPrefs.GetString("LangIdKey"));
        Tap("Popup/com_language/btn_close");
        Tap("Popup/com_setting/btn_back");
        Assert.True(Until(() => ToolkitDebug.Find("Popup/com_setting") == null, 3));

        Open(UiMessageIds.ArrowThemeUI_Open);
        Assert.True(Until(() => ToolkitDebug.Find("Popup/com_theme") != null, 3));
        int dark = GameData.ArrowDarkTheme.Value;
        Tap("Popup/com_theme/btn_colours");
        Assert.Equal(2, GameData.ArrowTheme.Value);
        Tap("Popup/com_theme/btn_switch");
        Assert.Equal(1 - dark, GameData.ArrowDarkTheme.Value);
        Tap("Popup/com_theme/btn_worm");
        Assert.Equal(1, GameData.ArrowTheme.Value);
        Tap("Popup/com_theme/btn_dark");
        Assert.Equal(0, GameData.ArrowTheme.Value);
        Tap("Popup/com_theme/btn_switch");
        Tap("Popup/com_theme/btn_close");
        Assert.True(Until(() => ToolkitDebug.Find("Popup/com_theme") == null, 3));
    }

    // Toasts queue and show one after another; the guide, mail, relogin and net screens open on their messages.
    [Fact]
    public void ToastsQueueAndNoticeScreensOpen()
    {
        GameBoot.ToLobby();
        EngineLoop.Run(5);
        GameHelper.ShowTips("no_connect");
        GameHelper.ShowTips("save_name");
        Assert.Equal("No network connection", ((TextLabel)ToolkitDebug.Find("Tips/com_tips/node_tips/text_tips")).text);
        Assert.True(Until(() => (ToolkitDebug.Find("Tips/com_tips/node_tips/text_tips") as TextLabel)?.text == "Name saved", 10));
        Assert.True(Until(() => ToolkitDebug.Find("Tips/com_tips") == null, 10));

        bool relogged = false;
        Open(UiMessageIds.TipsViewUI_Open, (System.Action)(() => relogged = true));
        Assert.NotNull(ToolkitDebug.Find("Loading/com_tips"));
        Tap("Loading/com_tips/btn_relog");
        Assert.True(relogged);

        Open(UiMessageIds.NetLoadingUI_Open);
        Assert.True(Until(() => ((UiComponent)ToolkitDebug.Find("Loading")).numChildren > 0, 2));
        Open(UiMessageIds.NetLoadingUI_Close);
        Open(UiMessageIds.NetworkErrorTipsUI_Open);
        EngineLoop.Run(10.5f);
        Assert.Equal(1, ((NetworkErrorTipsWindow)ToolkitDebug.Find("Popup/com_net_tips")).state.selectedIndex);
        Open(UiMessageIds.NetworkErrorTipsUI_Close);
        Open(UiMessageIds.MailUI_Open);
        var mail = (MailItemView)ToolkitDebug.Find("Popup/com_mail/list_mail/#0");
        Assert.False(string.IsNullOrEmpty(mail.text_time.text));
        int status = mail.status.selectedIndex;
        Tap("Popup/com_mail/list_mail/#0");
        Assert.NotEqual(status, mail.status.selectedIndex);
        Open(UiMessageIds.MailUI_Close);

        Open(UiMessageIds.GuideViewUI_Open);
        Assert.True(Until(() => ToolkitDebug.Find("Loading/com_guide") != null, 2));
        Open(UiMessageIds.GuideViewUI_Close);
        EngineLoop.Run(1);
    }

    // A changed value goes to the local store with the next batch (15 s of game time), and on focus
    // loss to the server as the cloud copy, which reads back.
    [Fact]
    public void ProgressIsSavedLocallyAndInTheCloud()
    {
        GameBoot.ToLobby();
        GameData.GameOfCount.Value = GameData.GameOfCount.Value + 7;
        int count = GameData.GameOfCount.Value;
        Assert.NotEqual(count, LocalFileStore.KeyExists("gameOfCount") ? LocalFileStore.Load<int>("gameOfCount") : -1);
        EngineLoop.Run(16);
        Assert.Equal(count, LocalFileStore.Load<int>("gameOfCount"));
        GameData.GameOfCount.Value = ++count;
        EngineLoop.SendApplicationFocus(false);
        Assert.Equal(count, LocalFileStore.Load<int>("gameOfCount"));
        Assert.True(Until(() => ServerFixture.Requests("user/updateData").Contains("\\\"gameOfCount\\\":" + count)));

        string cloud = null;
        NetKit.Instance.Post<string>("user/userData", null, r => cloud = r.Data);
        Assert.True(Until(() => cloud != null, 10));
        Assert.Contains("\"gameOfCount\":" + count, cloud);
    }

    // The lobby menu's sound switch is the one the board's settings show; the music
    // switch stops the music, and turning it on starts the lobby's music again (the board's on the board).
    [Fact]
    public void SoundSwitchIsSharedWithTheBoardSettingsAndMusicSwitchStopsAndStartsTheMusic()
    {
        GameBoot.ToLobby();
        var music = new System.Collections.Generic.List<string>();
        Application.LogCallback log = (line, stack, type) => { if (line.StartsWith("[Audio] music")) music.Add(line); };
        Application.logMessageReceived += log;
        bool sound = PlayerPrefs.GetFloat("soundVolume", 1) > 0;
        Tap("Normal/com_hall/btn_setting");
        Assert.True(Until(() => ToolkitDebug.Find("Popup/com_setting") != null, 3));
        Tap("Popup/com_setting/btn_sound");
        Tap("Popup/com_setting/btn_music");
        Assert.Equal("[Audio] music stopped", music.Last());
        Tap("Popup/com_setting/btn_back");
        Assert.True(Until(() => ToolkitDebug.Find("Popup/com_setting") == null, 3));

        Open(UiMessageIds.ArrowSettingUI_Open, 1450f);
        Assert.True(Until(() => ToolkitDebug.Find("Popup/com_arrow_setting") != null, 3));
        var board = (ArrowSettingsPanel)ToolkitDebug.Find("Popup/com_arrow_setting");
        Assert.Equal(sound ? 1 : 0, board.btn_sound.on_off.selectedIndex); // 0 on, 1 off
        Assert.Equal(1, board.btn_music.on_off.selectedIndex);
        Tap("Popup/com_arrow_setting/btn_sound");
        Tap("Popup/com_arrow_setting/btn_music");
        Assert.Equal("[Audio] music hall_bgm", music.Last());
        Assert.Equal(sound, PlayerPrefs.GetFloat("soundVolume", 1) > 0);
        Tap("Popup/com_arrow_setting/btn_close");
        Assert.True(Until(() => ToolkitDebug.Find("Popup/com_arrow_setting") == null, 3));

        Tap("Normal/com_hall/btn_play");
        Tap("Bottom/com_game/btn_game_menu");
        Tap("Popup/com_setting/btn_music");
        Tap("Popup/com_setting/btn_music");
        Application.logMessageReceived -= log;
        Assert.Equal("[Audio] music game_bgm", music.Last());
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ExitGame, null);
    }

    // Heartbeats reach the server over game time; funnel and debug logs were sent.
    [Fact]
    public void HeartbeatsFunnelAndLogsReachTheServer()
    {
        GameBoot.ToLobby();
        int beats = Count("user/health");
        EngineLoop.Run(125);
        Assert.True(Until(() => Count("user/health") >= beats + 2, 5));
        Assert.Contains("\"enterButtonClick\"", ServerFixture.Requests("event/funnelLogin"));
        Debug.LogError("upkeep test error line");
        Assert.True(Until(() => ServerFixture.Requests("event/cliDebugLog").Contains("upkeep test error line"), 10));
    }

    // A token near its expiry is refreshed through tokenRefresh; an expired one is replaced by a new login.
    [Fact]
    public void TokenIsRefreshedNearExpiryAndReloggedWhenExpired()
    {
        GameBoot.ToLobby();
        EngineLoop.Run(11); // background refresh checks are at least 10 s apart
        string old = TokenManager.Instance.Token;
        int refreshes = Count("tokenRefresh");
        TokenManager.Instance.ExpiresAt = ServerClock.GetCurrentServerTime() + 600;
        bool done = false;
        NetKit.Instance.Post("user/health", null, r => done = r.IsSuccess);
        Assert.True(Until(() => done && Count("tokenRefresh") > refreshes, 10));
        Assert.True(Until(() => TokenManager.Instance.Token != old, 5));

        int logins = Count("login");
        TokenManager.Instance.ExpiresAt = ServerClock.GetCurrentServerTime() - 1;
        done = false;
        NetKit.Instance.Post("user/health", null, r => done = r.IsSuccess);
        Assert.True(Until(() => done, 10));
        Assert.True(Count("login") > logins);
        Assert.True(TokenManager.Instance.ExpiresAt > ServerClock.GetCurrentServerTime());
    }

    // A non-zero answer code reaches the caller as a failure with the server's code.
    [Fact]
    public void NonZeroAnswerCodeIsAFailure()
    {
        GameBoot.ToLobby();
        ApiResponse2<object> reply = null;
        NetKit.Instance.Post("user/noSuchPath", null, r => reply = r);
        Assert.True(Until(() => reply != null, 10));
        Assert.False(reply.IsSuccess);
        Assert.Equal(404, reply.Code);
    }

    // Tracking events wait in a queue until login, then go out through event/incrN.
    [Fact]
    public void TrackingEventsAreSentOnceLoggedIn()
    {
        GameBoot.ToLobby();
        int before = Count("event/incrN");
        TrackingService.SendEvent(HallEvents.Event, HallEvents.HallCountEvents.collect_fly_number, 1);
        Assert.True(Until(() => Count("event/incrN") > before, 10));
    }

    // The open_wb event opens the web page in the web-view stand-in and reports the impression and
    // a click on its floating icon; closing turns the game camera back on.
    [Fact]
    public void OpenWbShowsThePageInTheWebView()
    {
        GameBoot.ToLobby();
        Open(UiMessageIds.H5UI_Close); // a page another screen left open
        EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.open_wb, new H5Data { normal = false, url = "http://127.0.0.1/shop" });
        Assert.True(Until(() => Gree.UnityWebView.WebViewObject1.LoadedUrls.LastOrDefault() == "http://127.0.0.1/shop", 3));
        Assert.True(Until(() => ServerFixture.Requests("event/h5Impressions").Contains("http://127.0.0.1/shop")));
        Tap("Popup/com_webview/btn_icon"); // the page's floating icon
        Assert.True(Until(() => ServerFixture.Requests("event/h5Clicks").Contains("http://127.0.0.1/shop")));
        Tap("Popup/com_webview/btn_close");
        Assert.True(Until(() => ToolkitDebug.Find("Popup/com_webview") == null, 3));
        Assert.True(GameObject.Find("GameCamera").GetComponent<Camera>().enabled);
    }
}
